// Stand-in for the suite's back end (another program, not in this repository): generic, for running
// the front ends on this machine. Every /api/{controller}/... call is answered from an in-memory store
// per controller, following the conventions of the front ends' CrudHttpService; replies are plain
// JSON (Newtonsoft), with no envelope.
using System.Collections.Concurrent;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenraRo.BackEnd.Stub;

public class ApiStore
{
    // The CRUD action of a route; the segments before it name the controller (e.g. "Adeia/EidosAdeias").
    private static readonly Regex CrudAction = new(@"^(Create|Update|Delete|Get\w*ById|GetAll|GetList|GetPaged|PagedAndSorted|\w*Subset\w*|\w*PreviousNext\w*)$", RegexOptions.IgnoreCase);

    private readonly ConcurrentDictionary<string, List<JObject>> _controllers = new(StringComparer.OrdinalIgnoreCase);
    private readonly JObject _responses;
    private readonly HashSet<string> _listActions;
    private readonly HashSet<string> _idActions;
    private readonly HashSet<string> _boolActions;
    private readonly JObject _signals;
    private readonly HashSet<string> _objectActions;
    private readonly JObject _routes;
    private readonly JObject _envelopes;
    private readonly JObject _bodies;
    private readonly JObject _values;
    private readonly JObject _idsAs;
    private readonly HashSet<string> _ownStores;
    private readonly HashSet<string> _downloads;
    private readonly HashSet<string> _results;
    private readonly JObject _counts;
    private readonly JObject _searches;
    private readonly JObject _filtersAs;
    private readonly JObject _rows;
    private readonly JObject _parents;
    private readonly JObject _ancestors;
    private readonly JObject _namesAs;
    private readonly JObject _lookups;
    private readonly JObject _tallies;
    private readonly JObject _holds;
    private readonly JObject _drops;
    private readonly JObject _objectKeys;
    private readonly JObject _matches;
    private readonly JObject _jobs;
    private readonly JObject _ofSent;
    private readonly JObject _removes;
    private readonly JObject _beside;
    private readonly JObject _defaults;
    private readonly JObject _collects;
    private readonly JObject _detached;
    private readonly JObject _sets;
    private readonly JObject _moves;
    private readonly JObject _swaps;
    private readonly JObject _unions;
    private readonly JObject _makes;
    private readonly JObject _gathers;
    private readonly JObject _sorts;
    private readonly JObject _spawns;
    private readonly JObject _under;
    private readonly JObject _files;
    private readonly HashSet<string> _fileReads;
    private readonly HashSet<string> _fileContents;
    private readonly JObject _fileDrops;
    private readonly JObject _within;
    private readonly JObject _sums;
    // The files kept by the routes under Files, by their new id: each file's name and bytes.
    private readonly ConcurrentDictionary<string, (string Name, byte[] Bytes)> _kept = new(StringComparer.OrdinalIgnoreCase);
    private readonly ILogger<ApiStore> _logger;
    private int _lastId;

    public ApiStore(IWebHostEnvironment env, ILogger<ApiStore> logger)
    {
        _logger = logger;
        // Fixed answers (front-end options, versions, the user's profile) by route, read as JSON
        // so that numbers and nulls keep their types.
        var settings = env.ContentRootFileProvider.GetFileInfo("appsettings.json");
        using var reader = settings.Exists ? new StreamReader(settings.CreateReadStream()) : null;
        var json = reader == null ? new JObject() : JObject.Parse(reader.ReadToEnd());
        _responses = json["Responses"] as JObject ?? new JObject();
        _listActions = new HashSet<string>(json["ListActions"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _idActions = new HashSet<string>(json["IdActions"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _boolActions = new HashSet<string>(json["BoolActions"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _objectActions = new HashSet<string>(json["ObjectActions"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _routes = json["Routes"] as JObject ?? new JObject();
        _envelopes = json["Envelopes"] as JObject ?? new JObject();
        _bodies = json["Bodies"] as JObject ?? new JObject();
        _values = json["Values"] as JObject ?? new JObject();
        _idsAs = json["IdsAs"] as JObject ?? new JObject();
        _ownStores = new HashSet<string>(json["OwnStores"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _downloads = new HashSet<string>(json["Downloads"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _results = new HashSet<string>(json["Results"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _counts = json["Counts"] as JObject ?? new JObject();
        _searches = json["Searches"] as JObject ?? new JObject();
        _filtersAs = json["FiltersAs"] as JObject ?? new JObject();
        _rows = json["Rows"] as JObject ?? new JObject();
        _parents = json["Parents"] as JObject ?? new JObject();
        _ancestors = json["Ancestors"] as JObject ?? new JObject();
        _namesAs = json["NamesAs"] as JObject ?? new JObject();
        _lookups = json["Lookups"] as JObject ?? new JObject();
        _tallies = json["Tallies"] as JObject ?? new JObject();
        _holds = json["Holds"] as JObject ?? new JObject();
        _drops = json["Drops"] as JObject ?? new JObject();
        _objectKeys = json["ObjectKeys"] as JObject ?? new JObject();
        _matches = json["Matches"] as JObject ?? new JObject();
        _jobs = json["Jobs"] as JObject ?? new JObject();
        _ofSent = json["OfSent"] as JObject ?? new JObject();
        _removes = json["Removes"] as JObject ?? new JObject();
        _beside = json["Beside"] as JObject ?? new JObject();
        _defaults = json["Defaults"] as JObject ?? new JObject();
        _collects = json["Collects"] as JObject ?? new JObject();
        _detached = json["Detached"] as JObject ?? new JObject();
        _sets = json["Sets"] as JObject ?? new JObject();
        _moves = json["Moves"] as JObject ?? new JObject();
        _signals = json["Signals"] as JObject ?? new JObject();
        _swaps = json["Swaps"] as JObject ?? new JObject();
        _unions = json["Unions"] as JObject ?? new JObject();
        _makes = json["Makes"] as JObject ?? new JObject();
        _gathers = json["Gathers"] as JObject ?? new JObject();
        _sorts = json["Sorts"] as JObject ?? new JObject();
        _spawns = json["Spawns"] as JObject ?? new JObject();
        _under = json["Under"] as JObject ?? new JObject();
        _files = json["Files"] as JObject ?? new JObject();
        _fileReads = new HashSet<string>(json["FileReads"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _fileContents = new HashSet<string>(json["FileContents"]?.Values<string>() ?? [], StringComparer.OrdinalIgnoreCase);
        _fileDrops = json["FileDrops"] as JObject ?? new JObject();
        _within = json["Within"] as JObject ?? new JObject();
        _sums = json["Sums"] as JObject ?? new JObject();
    }

    /// <summary>
    /// Answers the route; a fixed answer or an envelope in the settings may also name the route by
    /// its segments less the ids. A route under Envelopes is answered inside an object, under the
    /// property that its callers read.
    /// </summary>
    public async Task<IResult> Handle(HttpContext http, string path)
    {
        var envelope = Named(_envelopes, http.Request.Method, path)?.ToString();
        if (Named(_responses, http.Request.Method, path) is JToken fixedAnswer)
            return Json(WithStored(fixedAnswer));
        var result = await Act(http, path);
        // A route under Values read by its id answers that value of the item stored (e.g. a statement's measures); written
        // "List/Name", the items of that list as new items (Id 0) that each hold the stored item's Id under Name (an
        // οίκοθεν's charges taken as a receipt's lines, each naming its οίκοθεν); one sent and named under Routes, that value
        // of the item as stored there (a scoring run employee's score, stored as its total is answered).
        if ((http.Request.Method == "GET" || Named(_routes, http.Request.Method, path) != null) && Named(_values, http.Request.Method, path) is JToken held && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } whole
            && TryParse(whole.ResponseContent ?? "") is JObject heldIn)
        {
            var value = Get(heldIn, held.ToString().Split('/')[0])?.DeepClone();
            if (held.ToString().Split('/') is [_, var idAs] && value is JArray taken)
                foreach (var line in taken.OfType<JObject>()) { line.Property("Id", StringComparison.OrdinalIgnoreCase)?.Remove(); line["Id"] = 0; line[idAs] = IdOf(heldIn); }
            result = Json(value ?? JValue.CreateNull());
        }
        // A route under Sorts answers its list in the order given there (sorts as a subset request sends them).
        if (Named(_sorts, http.Request.Method, path) is JArray sorts && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } unsorted
            && TryParse(unsorted.ResponseContent ?? "") is JArray listed)
            result = Json(new JArray(Query(listed.OfType<JObject>().ToList(), new JObject { ["Sorts"] = sorts })));
        // A route under Signals tells the hub's group named there, a moment after it has answered, that its job has
        // ended (the message and values given), as the back end reports a job that runs after the call.
        if (Named(_signals, http.Request.Method, path) is JObject signal)
        {
            var hub = http.RequestServices.GetRequiredService<IHubContext<NotificationsHub>>();
            var sent = System.Text.Json.JsonDocument.Parse(signal["Sent"]?.ToString() ?? "{}").RootElement;
            _ = Task.Delay(300).ContinueWith(_ => hub.Clients.Group(signal["Group"]?.ToString() ?? "").SendAsync(signal["Method"]?.ToString() ?? "", sent));
        }
        // A route named under BoolActions answers only that the store has acted on it.
        var calledName = (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries).LastOrDefault(s => !long.TryParse(s, out _)) ?? "";
        if (_boolActions.Contains(calledName) && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 })
            return Json(true);
        // A route under IdsAs answers each item's Id also under the name that its callers read it by.
        if (Named(_idsAs, http.Request.Method, path) is JToken idName && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } read)
        {
            var withIds = JToken.Parse(read.ResponseContent ?? "null");
            foreach (var item in ItemsOf(withIds))
                item[idName.ToString()] ??= item["Id"];
            result = Json(withIds);
        }
        // A route under NamesAs answers each item's values also under the names its callers read them by (where it holds them).
        if (Named(_namesAs, http.Request.Method, path) is JObject names && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } renamed)
        {
            var withNames = JToken.Parse(renamed.ResponseContent ?? "null");
            foreach (var item in ItemsOf(withNames))
                foreach (var (readName, storedName) in names)
                    if (Get(item, storedName?.ToString()) is JToken value) item[readName] = value;
            result = Json(withNames);
        }
        // A route under Lookups answers each item with a value of the item of another store that its id names
        // ("store/{IdProperty}/Property"), under the name its callers read. The value follows the id: it replaces
        // what the item holds, and the item answers none where the item its id names holds none, or where no item
        // names it ("store/[IdProperty]/..."); an item whose id names no stored item, or that holds none, keeps its own.
        if (Named(_lookups, http.Request.Method, path) is JObject lookups && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } looked)
        {
            var withValues = JToken.Parse(looked.ResponseContent ?? "null");
            foreach (var item in ItemsOf(withValues))
                foreach (var (readName, from) in lookups)
                {
                    var steps = from.ToString().Split('/');
                    var own = item.Property(readName, StringComparison.OrdinalIgnoreCase);
                    var at = Array.FindIndex(steps, step => step.StartsWith('{') || step.StartsWith('['));
                    if (ValueAt(item, steps) is JToken value)
                        item[own?.Name ?? readName] = value;
                    else if (at >= 0 && (steps[at].StartsWith('[') || Items(string.Join('/', steps[..at])).Any(i => SameId(i, Get(item, steps[at][1..^1])))))
                        own?.Remove();
                }
            result = Json(withValues);
        }
        // A route under Defaults answers each item, where it holds none, with the values given there ("{Property}":
        // the item's own value, a text with such parts the text they make; none while one of them is missing).
        if (Named(_defaults, http.Request.Method, path) is JObject defaults && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } plain)
        {
            var withDefaults = JToken.Parse(plain.ResponseContent ?? "null");
            foreach (var item in ItemsOf(withDefaults))
                foreach (var (readName, value) in defaults)
                    if (Get(item, readName) == null && Filled(value, item, null) is JToken filled) item[readName] = filled;
            result = Json(withDefaults);
        }
        // A route under Sums answers each item with the sum of a value of the items of its list ("List/Property"), under
        // the name its callers read (an οίκοθεν's amount, the total of its charges).
        if (Named(_sums, http.Request.Method, path) is JObject sums && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } summed)
        {
            var withSums = JToken.Parse(summed.ResponseContent ?? "null");
            foreach (var item in ItemsOf(withSums))
                foreach (var (readName, from) in sums)
                    item[readName] = (Get(item, from.ToString().Split('/')[0]) as JArray ?? []).OfType<JObject>().Sum(i => (decimal?)Get(i, from.ToString().Split('/')[^1]) ?? 0);
            result = Json(withSums);
        }
        // A route under Detached answers only the items of its answer that are out of the tree: with no parent
        // under the property named and no item of the answer under them.
        if (Named(_detached, http.Request.Method, path) is JToken parentName && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } answered
            && TryParse(answered.ResponseContent ?? "") is JArray all)
            result = Json(new JArray(all.OfType<JObject>().Where(i => Get(i, parentName.ToString()) == null && !all.OfType<JObject>().Any(o => SameId(i, Get(o, parentName.ToString()))))));
        // A route under Counts answers how many items what was sent holds under the property named.
        if (Named(_counts, http.Request.Method, path) is JToken countProperty && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } counted)
            return Json(TryParse(counted.ResponseContent ?? "") is JObject sent && Get(sent, countProperty.ToString()) is JArray items ? items.Count : 0);
        // A route under Rows answers how many items it stored, under the property its callers read (named "", the number alone).
        if (Named(_rows, http.Request.Method, path) is JToken rowsProperty && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } stored)
        {
            JToken rows = (TryParse(stored.ResponseContent ?? "") as JArray)?.Count ?? 0;
            return Json(rowsProperty.ToString() == "" ? rows : new JObject { [rowsProperty.ToString()] = rows });
        }
        // A route named under Downloads answers as a file named after the route, which its caller saves.
        if (_downloads.Contains(calledName) && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } download)
            return Results.File(System.Text.Encoding.UTF8.GetBytes(download.ResponseContent ?? ""), "application/octet-stream", $"{calledName}.json");
        if (envelope != null && result is Microsoft.AspNetCore.Http.HttpResults.ContentHttpResult { StatusCode: null or 200 } answer)
            return Json(new JObject { [envelope] = JToken.Parse(answer.ResponseContent ?? "null") });
        return result;
    }

    /// <summary>
    /// The items of an answer that renamings and lookups act on: a page's, a list's, or the one object answered.
    /// </summary>
    private static IEnumerable<JObject> ItemsOf(JToken answer) =>
        (answer as JObject)?["Data"] is JArray page ? page.OfType<JObject>() : answer is JObject one ? [one] : answer?.OfType<JObject>() ?? [];

    /// <summary>
    /// A fixed answer's value written "{Controller.Property}" is that property of the first item the
    /// controller's store holds (null while it holds none), e.g. the local user's employee.
    /// </summary>
    private JToken WithStored(JToken answer)
    {
        answer = answer.DeepClone();
        foreach (var value in (answer as JContainer)?.Descendants().OfType<JValue>().ToList() ?? [])
        {
            if (value.Value is not string text || Regex.Match(text, @"^\{([\w/]+)\.(\w+)\}$") is not { Success: true } named) continue;
            JObject first = null;
            if (_controllers.TryGetValue(named.Groups[1].Value, out var items)) lock (items) first = items.FirstOrDefault();
            value.Replace(first == null ? JValue.CreateNull() : Get(first, named.Groups[2].Value)?.DeepClone() ?? JValue.CreateNull());
        }
        return answer;
    }

    /// <summary>
    /// The setting that names the route by its segments less the ids, with or without the method.
    /// </summary>
    private static JToken Named(JObject settings, string method, string path)
    {
        var bare = string.Join('/', (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries).Where(s => !long.TryParse(s, out _)));
        return settings.GetValue($"{method} {bare}", StringComparison.OrdinalIgnoreCase) ?? settings.GetValue(bare, StringComparison.OrdinalIgnoreCase);
    }

    private async Task<IResult> Act(HttpContext http, string path)
    {
        var method = http.Request.Method;
        var body = await ReadBody(http.Request);
        // A route under Files keeps each file uploaded, as a document store does: under a new id (a Guid) that its
        // item (in a list, the item of the same place) holds under the property named there.
        if (Named(_files, method, path) is JToken fileId && http.Request.HasFormContentType)
            foreach (var (item, file) in (body is JArray perFile ? perFile.OfType<JObject>() : [(JObject)body]).Zip(http.Request.Form.Files))
            {
                using var bytes = new MemoryStream();
                await file.CopyToAsync(bytes);
                var id = Guid.NewGuid().ToString();
                _kept[id] = (file.FileName, bytes.ToArray());
                item[fileId.ToString()] = id;
            }
        _logger.LogInformation("{Method} /api/{Path} {Body}", method, path, body?.ToString(Formatting.None));
        // A route under FileReads answers the file kept under the id after it, under its name, while a stored item
        // holds that id: a file whose item is deleted, or no longer names it, goes with it. The name is written encoded in
        // "filename", which the callers read (a Greek name would read as "_" in the plain one that Results.File writes).
        // A route under FileContents answers that file as its callers read it: its MIME type (from its name) as
        // Key, and as Value a data URL of it, which they show as it is.
        if (path?.Split('/', StringSplitOptions.RemoveEmptyEntries) is [.. var readRoute, var keptId] && string.Join('/', readRoute) is var fileRoute
            && (_fileReads.Contains(fileRoute) || _fileContents.Contains(fileRoute)) && Guid.TryParse(keptId, out _))
        {
            if (_kept.TryGetValue(keptId, out var kept) && _controllers.Values.Any(stored => { lock (stored) return stored.Any(i => i.Descendants().OfType<JValue>().Any(v => string.Equals(v.ToString(), keptId, StringComparison.OrdinalIgnoreCase))); }))
            {
                if (_fileContents.Contains(fileRoute))
                {
                    var type = new Microsoft.AspNetCore.StaticFiles.FileExtensionContentTypeProvider().TryGetContentType(kept.Name, out var known) ? known : "application/octet-stream";
                    return Json(new JObject { ["Key"] = type, ["Value"] = $"data:{type};base64,{Convert.ToBase64String(kept.Bytes)}" });
                }
                http.Response.Headers.ContentDisposition = new Microsoft.Net.Http.Headers.ContentDispositionHeaderValue("attachment") { FileName = kept.Name }.ToString();
                return Results.File(kept.Bytes, "application/octet-stream");
            }
            _kept.TryRemove(keptId, out _);
            return NotFound(keptId);
        }
        // A route under Removes sends, under the property named, the ids of items to remove from the store it stores in.
        var removedIds = Named(_removes, method, path) is JToken removesProperty && body is JObject removing ? Get(removing, removesProperty.ToString()) as JArray : null;
        // A route under Bodies sends its item inside an object, under the property named.
        if (Named(_bodies, method, path) is JToken bodyProperty && body is JObject wrapped)
        {
            // Written "Property/Name": a list of plain values (ids), each stored as an item that holds it under Name.
            var (sentList, valueName) = bodyProperty.ToString().Split('/') is [var listName, var heldAs] ? (listName, heldAs) : (bodyProperty.ToString(), null);
            body = wrapped.GetValue(sentList, StringComparison.OrdinalIgnoreCase);
            if (valueName != null && body is JArray plain)
                body = new JArray(plain.Select(v => v as JObject ?? new JObject { [valueName] = v }));
            // A route under Beside stores on each item of that list a value sent beside it (item name: sent
            // name); a list of values stores the item once for each of them.
            if (Named(_beside, method, path) is JObject beside && body is JArray list)
            {
                var each = list.OfType<JObject>();
                foreach (var (itemName, sentName) in beside)
                {
                    var values = Get(wrapped, sentName.ToString()) is JArray many ? many.ToList() : [Get(wrapped, sentName.ToString()) ?? JValue.CreateNull()];
                    each = each.SelectMany(i => values.Select(v => { var copy = (JObject)i.DeepClone(); copy[itemName] = v.DeepClone(); return copy; })).ToList();
                }
                body = new JArray(each);
            }
        }
        // A route under Gathers answers, under each name of Ids, its Each filled for the id sent under the
        // property named there (for each id of a list, a list); one without Ids answers its Each filled once.
        if (Named(_gathers, method, path) is JObject once && once["Ids"] == null)
            return Json(Fill(once["Each"], null));
        if (Named(_gathers, method, path) is JObject gather && body is JObject askedFor)
        {
            var answer = new JObject();
            foreach (var (answerName, sentName) in gather["Ids"] as JObject ?? new JObject())
                answer[answerName] = Get(askedFor, sentName.ToString()) is JArray ids ? new JArray(ids.Select(id => Fill(gather["Each"], id))) : Fill(gather["Each"], Get(askedFor, sentName.ToString()));
            return Json(answer);
        }
        // A route under Sets stores the sent item with the values given there ("{Today}": today's date; "{Sent}": the
        // plain value sent, e.g. a date, stored as an item holding it there; null: the sent value is not stored, the
        // stored item keeps its own); a list sent, each of its items.
        if (Named(_sets, method, path) is JObject sets && (body is JArray ? body : body as JObject ?? (body is JValue ? new JObject() : null)) is JContainer setOnAll)
        {
            foreach (var setOn in setOnAll is JArray setList ? setList.OfType<JObject>() : [(JObject)setOnAll])
                foreach (var (setName, value) in sets)
                    if (value.Type == JTokenType.Null) setOn.Property(setName, StringComparison.OrdinalIgnoreCase)?.Remove();
                    else setOn[setName] = Filled(value, setOn, new JObject { ["Today"] = DateTime.SpecifyKind(DateTime.Today, DateTimeKind.Unspecified), ["Sent"] = body as JValue });
            body = setOnAll;
        }
        // A route under Values answers the one value of the sent item that its callers read (unless Routes stores it first).
        if (Named(_values, method, path) is JToken valueProperty && body is JObject valued && Named(_routes, method, path) == null)
            return Json(Get(valued, valueProperty.ToString()) ?? JValue.CreateNull());

        var searched = Named(_searches, method, path)?.Values<string>().ToArray();
        // A route under FiltersAs reads a filter sent under a name given there as a filter on the stored name given;
        // a stored name ending in ">=" or "<=" reads the sent value as the lower or upper bound of a range on it.
        if (Named(_filtersAs, method, path) is JObject filtersAs && body is JObject filtered && Get(filtered, "Filters") is JArray sentFilters)
            foreach (var filter in sentFilters.OfType<JObject>())
                if (filtersAs.GetValue((string)Get(filter, "PropertyName") ?? "", StringComparison.OrdinalIgnoreCase)?.ToString() is string storedName)
                {
                    filter["PropertyName"] = storedName.TrimEnd('>', '<', '=');
                    if (storedName.EndsWith(">=") || storedName.EndsWith("<=")) filter["Filter"] = storedName.EndsWith(">=") ? $"[{Get(filter, "Filter")},]" : $"[,{Get(filter, "Filter")}]";
                }
        var segments = (path ?? "").Split('/', StringSplitOptions.RemoveEmptyEntries);
        var calledName = segments.LastOrDefault(s => !long.TryParse(s, out _)) ?? "";
        var calledRoute = string.Join('/', segments.Where(s => !long.TryParse(s, out _)));
        segments = Alias(method, segments, http.Request.Query.Select(q => q.Value.ToString()), out var named);
        // The route's name: its last segment that is not a number (an id) or a date.
        var name = segments.LastOrDefault(s => !long.TryParse(s, out _) && !DateTime.TryParse(s, System.Globalization.CultureInfo.InvariantCulture, out _)) ?? "";
        var route = string.Join('/', segments.Take(Array.LastIndexOf(segments, name) + 1));
        if (_responses.GetValue(route, StringComparison.OrdinalIgnoreCase) is JToken fixedAnswer)
            return Json(fixedAnswer);

        var at = Array.FindLastIndex(segments, s => CrudAction.IsMatch(s));
        var keyLength = at >= 1 ? at : KnownPrefix(segments);
        var key = string.Join('/', segments.Take(keyLength));
        var action = at >= 1 ? segments[at] : "";
        var rest = segments.Skip(at >= 1 ? at + 1 : keyLength).ToArray();
        // A store under Under, read by a route that names an Id of the store given there, also answers the items of
        // the Ids under that one (Parents) when the route's value named after the store is true (a unit's sub-units).
        foreach (var (idName, under) in _under.GetValue(key, StringComparison.OrdinalIgnoreCase) as JObject ?? new JObject())
            if (named != null && under.ToString().Split('/') is [var tree, var flag] && string.Equals(Get(named, flag)?.ToString(), "true", StringComparison.OrdinalIgnoreCase) && Get(named, idName) is JToken top)
                named[idName] = new JArray(AndUnder(tree, top));
        // Route names under OwnStores keep their items apart from the controller's (e.g. its filters).
        if (_ownStores.Contains(name) && !key.EndsWith($"/{name}", StringComparison.OrdinalIgnoreCase)) key = $"{key}/{name}";
        var items = _controllers.GetOrAdd(key, _ => new List<JObject>());
        if (removedIds != null) lock (items) items.RemoveAll(i => removedIds.Any(id => SameId(i, id)));
        // Each item of a store under Tallies holds how many items of another store name it ("store/property").
        foreach (var (property, source) in _tallies.GetValue(key, StringComparison.OrdinalIgnoreCase) as JObject ?? new JObject())
        {
            var from = source.ToString();
            var others = Items(from[..Math.Max(from.LastIndexOf('/'), 0)]);
            lock (items) items.ForEach(i => i[property] = others.Count(o => SameId(i, Get(o, from.Split('/')[^1]))));
        }
        // Each item of a store under Collects holds, under a property, the values of a property of the items of
        // another store that name it ("store/{IdProperty}/Property", or "store/{IdProperty}/other/{IdProperty}/Property"
        // for the property of the item of another store that each of them names), e.g. the units an employee is placed in;
        // "store/{IdProperty}/List/Property" collects that property of each item of their lists, in one list (the branches
        // of an employee's contract details).
        foreach (var (property, source) in _collects.GetValue(key, StringComparison.OrdinalIgnoreCase) as JObject ?? new JObject())
        {
            var parts = source.ToString().Split('/');
            var by = Array.FindIndex(parts, p => p.StartsWith('{'));
            var others = Items(string.Join('/', parts[..by]));
            lock (items) items.ForEach(i => i[property] = new JArray(others.Where(o => SameId(i, Get(o, parts[by][1..^1]))).Select(o => ValueAt(o, parts[(by + 1)..]))
                .SelectMany(v => v as JArray ?? new JArray(v)).Where(v => v.Type != JTokenType.Null)));
        }
        // Each item of a store under Holds holds the items of another store that name it ("store/property").
        foreach (var (property, source) in _holds.GetValue(key, StringComparison.OrdinalIgnoreCase) as JObject ?? new JObject())
        {
            var from = source.ToString();
            // A route under Drops sends an item with the whole list it holds under the property named: the held items
            // that name it and that the list no longer holds are dropped (an APD template saved without a deleted row).
            if (string.Equals(Named(_drops, method, path)?.ToString(), property, StringComparison.OrdinalIgnoreCase) && body is JObject holder && Get(holder, property) is JArray sentList
                && _controllers.TryGetValue(from[..Math.Max(from.LastIndexOf('/'), 0)], out var held))
                lock (held) held.RemoveAll(o => SameId(holder, Get(o, from.Split('/')[^1])) && !sentList.OfType<JObject>().Any(k => SameId(o, IdOf(k))));
            var others = Items(from[..Math.Max(from.LastIndexOf('/'), 0)]);
            lock (items) items.ForEach(i => i[property] = new JArray(others.Where(o => SameId(i, Get(o, from.Split('/')[^1]))).Select(o => o.DeepClone())));
        }

        // A route under Moves moves the stored items it names (the Id after it, or each one sent) into the store
        // named; "store/{Property}": the ids sent name them by that property, among those holding the route's values.
        if (Named(_moves, method, path)?.ToString().Split("/{") is [var into, .. var byProperty])
        {
            var ids = body is JArray sentIds ? sentIds.Select(i => i.ToString()).ToList() : [rest.LastOrDefault()];
            List<JObject> moved;
            lock (items) items.RemoveAll((moved = items.Where(i => (named == null || HoldsValues(i, named)) && ids.Contains(Get(i, byProperty.FirstOrDefault()?.TrimEnd('}') ?? "Id")?.ToString())).ToList()).Contains);
            var target = _controllers.GetOrAdd(into, _ => new List<JObject>());
            lock (target) target.AddRange(moved);
            return Json(new JArray(moved));
        }
        // A route under Swaps trades the value named ("+Name": with the next stored item, "-Name": the previous one, among
        // those holding the same values as it under the names after it) and the place of the stored item of the Id sent
        // (an automatic substitution moved down or up its position's order); it answers that item.
        if (Named(_swaps, method, path)?.ToString().Split('/') is [var traded, .. var alike] && body is JObject swapped)
            lock (items)
            {
                var one = items.FirstOrDefault(i => SameId(i, Get(swapped, "Id")));
                var peers = items.Where(i => one != null && alike.All(a => JToken.DeepEquals(Get(i, a), Get(one, a)))).ToList();
                var other = traded[0] == '+' ? peers.SkipWhile(i => i != one).Skip(1).FirstOrDefault() : peers.TakeWhile(i => i != one).LastOrDefault();
                if (other != null)
                {
                    var (tradedName, from, to) = (traded[1..], items.IndexOf(one), items.IndexOf(other));
                    (one[tradedName], other[tradedName]) = (other[tradedName], one[tradedName]);
                    (items[from], items[to]) = (other, one);
                }
                return Json(one ?? swapped);
            }
        // A route under Unions answers, as a page, the items of the stores named, each with the values given there
        // where it holds none.
        if (Named(_unions, method, path) is JObject unions)
            return Json(Page(unions.Properties().SelectMany(u => Items(u.Name).Select(i =>
            {
                var one = (JObject)i.DeepClone();
                foreach (var (valueName, value) in Made((JObject)u.Value, i, named)) one[valueName] = Get(one, valueName) ?? value;
                return one;
            })).ToList(), body as JObject ?? new JObject(), searched));
        // A route under Makes stores, for each item of the store named that holds every value given there, an item
        // of those values, unless one holding the same is stored.
        if (Named(_makes, method, path) is JObject makes)
            lock (items)
            {
                var made = makes.Properties().SelectMany(m => Items(m.Name).Select(i => Made((JObject)m.Value, i, named)))
                    .Where(m => m.Properties().All(p => p.Value.Type != JTokenType.Null) && !items.Any(i => m.Properties().All(p => JToken.DeepEquals(Get(i, p.Name), p.Value)))).ToList();
                made.ForEach(m => { m["Id"] = Interlocked.Increment(ref _lastId); items.Add(m); });
                return Json(new JArray(made));
            }

        lock (items)
        {
            // A route under Matches answers the stored items that hold the sent values of the properties named
            // (or, named stored: sent, the sent values of other names); a date sent matches a stored date of that day.
            // A list sent to a Create is stored first, and the route answers the stored items holding its items' values.
            var matched = Named(_matches, method, path) as JContainer;
            var sentAs = matched is JObject byName ? byName.Properties().Select(p => (Stored: p.Name, Sent: p.Value.ToString())) : matched?.Values<string>().Select(p => (Stored: p, Sent: p));
            bool HoldsSent(JObject i, JObject wanted) => sentAs.All(p => Get(wanted, p.Sent) is JToken v && (v.Type == JTokenType.Date
                ? Get(i, p.Stored) is { Type: JTokenType.Date } day && ((DateTime)day).Date == ((DateTime)v).Date
                : string.Equals(Get(i, p.Stored)?.ToString(), v.ToString(), StringComparison.OrdinalIgnoreCase)));
            if (matched != null && body is JObject wanted)
                return Json(new JArray(items.Where(i => HoldsSent(i, wanted))));
            // A route under FileDrops removes the file of the stored item of the id after it (the property named holds
            // none), and the item stays; the route then answers as its name reads.
            if (Named(_fileDrops, method, path) is JToken dropped && items.FirstOrDefault(i => SameId(i, segments[^1])) is JObject dropping)
                dropping[dropped.ToString()] = JValue.CreateNull();
            // A route under Within stores the sent item over the item of its Id in the list named of the store's items
            // (a leave kind's template documents), and answers that item as stored; a DELETE removes the item of the id
            // after it from that list (a contract's details).
            if (Named(_within, method, path) is JToken fromList && method == "DELETE" && rest.Length == 1)
            {
                var inList = items.SelectMany(i => Get(i, fromList.ToString()) as JArray ?? []).OfType<JObject>().Where(i => SameId(i, rest[0])).ToList();
                inList.ForEach(i => i.Remove());
                return inList.Count > 0 ? Json(new JObject()) : NotFound(rest[0]);
            }
            if (Named(_within, method, path) is JToken listName && body is JObject inner)
            {
                if (items.SelectMany(i => Get(i, listName.ToString()) as JArray ?? []).OfType<JObject>().FirstOrDefault(i => SameId(i, IdOf(inner))) is not JObject within)
                    return NotFound(IdOf(inner));
                within.Merge(inner, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                return Json(within);
            }
            switch (method)
            {
                case "POST" when action.Equals("Create", StringComparison.OrdinalIgnoreCase) && body is JObject created:
                    created = WithNewIds(WithDefaults(key, (JObject)created.DeepClone()));
                    var id = Interlocked.Increment(ref _lastId);
                    created["Id"] = created.GetValue("Id", StringComparison.OrdinalIgnoreCase)?.Type == JTokenType.String ? (JToken)id.ToString() : id;
                    RemoveOtherIdCasings(created);
                    items.Add(created);
                    Spawn(method, path, created);
                    return Json(_idActions.Contains(calledName) || _idActions.Contains(calledRoute) ? IdOf(created) : created);
                case "POST" when http.Request.HasFormContentType && body is JObject uploaded && !_listActions.Contains(name):
                    // An upload is recorded: its store keeps what was sent, and the route answers it
                    // (one to a route whose callers read a list answers that list, below).
                    uploaded = (JObject)uploaded.DeepClone();
                    uploaded["Id"] = Interlocked.Increment(ref _lastId);
                    items.Add(uploaded);
                    return Json(uploaded);
                case "PUT" or "POST" when action == "" && (name.Equals("Save", StringComparison.OrdinalIgnoreCase) || segments.Length == 1) && body is JObject saved:
                    // A Save, or an object sent to the controller itself, stores what was sent: under
                    // its Id when that is stored (over it, so values the sender does not carry stay),
                    // else as a new item.
                    saved = WithNewIds((JObject)saved.DeepClone());
                    var at3 = items.FindIndex(i => SameId(i, IdOf(saved)));
                    if (at3 < 0) { saved["Id"] = Interlocked.Increment(ref _lastId); RemoveOtherIdCasings(saved); items.Add(saved); }
                    else
                    {
                        var over = (JObject)items[at3].DeepClone();
                        over.Merge(saved, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                        items[at3] = saved = over;
                    }
                    return Json(saved);
                case "POST" when action.Equals("Create", StringComparison.OrdinalIgnoreCase) && body is JArray createdList:
                    var createdItems = createdList.OfType<JObject>().Select(each =>
                    {
                        // An item sent with the Id of a stored item is stored over it, as an update (a document's row
                        // given its file again); what the sender does not carry stays as stored.
                        if (items.FirstOrDefault(i => SameId(i, IdOf(each))) is JObject over)
                        {
                            over.Merge(WithNewIds((JObject)each.DeepClone()), new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                            return over;
                        }
                        var copy = WithNewIds(WithDefaults(key, (JObject)each.DeepClone()));
                        copy["Id"] = Interlocked.Increment(ref _lastId);
                        RemoveOtherIdCasings(copy);
                        items.Add(copy);
                        Spawn(method, path, copy);
                        return copy;
                    }).ToList();
                    if (matched != null) return Json(new JArray(items.Where(i => createdItems.Any(c => HoldsSent(i, c)))));
                    return Json(_idActions.Contains(calledName) ? new JArray(createdItems.Select(IdOf)) : new JArray(createdItems));
                case "PUT" or "POST" when action.Equals("Update", StringComparison.OrdinalIgnoreCase) && body is JObject updated:
                    // An item sent without its Id updates the stored item of the id after the route (e.g. a receipt's cancel, under Routes).
                    var index = items.FindIndex(i => SameId(i, IdOf(updated) ?? rest.LastOrDefault()));
                    if (index < 0) return NotFound(IdOf(updated) ?? rest.LastOrDefault());
                    // What the sender does not carry stays as stored.
                    var kept = (JObject)items[index].DeepClone();
                    kept.Merge(updated, new JsonMergeSettings { MergeArrayHandling = MergeArrayHandling.Replace, MergeNullValueHandling = MergeNullValueHandling.Merge });
                    items[index] = WithNewIds(kept);
                    return Json(items[index]);
                case "DELETE" when rest.Length == 1 && (action.Equals("Delete", StringComparison.OrdinalIgnoreCase) || action == ""):
                case "GET" when rest.Length == 1 && action.Equals("Delete", StringComparison.OrdinalIgnoreCase): // a Delete sent as a GET on the id
                    var removed = items.RemoveAll(i => SameId(i, rest[0]));
                    return removed > 0 ? Json(new JObject()) : NotFound(rest[0]);
                case "POST" when action.Equals("Delete", StringComparison.OrdinalIgnoreCase) && rest.Length == 0 && body is JObject deleting:
                    // A Delete posted with the item removes the stored item of its Id.
                    items.RemoveAll(i => SameId(i, IdOf(deleting)));
                    return Json(deleting);
                case "PATCH" when named != null && items.FirstOrDefault(i => SameId(i, Get(named, "Id"))) is JObject patched:
                    // A PATCH whose route names values (settings: Routes) sets them on the stored item of the Id it names.
                    patched.Merge(named, new JsonMergeSettings { MergeNullValueHandling = MergeNullValueHandling.Merge });
                    return Json(patched);
                case "GET" when action.EndsWith("ById", StringComparison.OrdinalIgnoreCase) && rest.Length == 1:
                case "GET" when action == "" && rest.Length == 1 && items.Any(i => SameId(i, rest[0])):
                    var found = items.FirstOrDefault(i => SameId(i, rest[0]));
                    return found != null ? Json(found) : NotFound(rest[0]);
                case "GET" when action == "" && rest.Length == 0:
                case "GET" or "POST" when Regex.IsMatch(action, "^(GetAll|GetList)$", RegexOptions.IgnoreCase):
                    // A list whose route names values in its segments holds the items that hold them.
                    return Json(new JArray(named == null ? items : items.Where(i => HoldsValues(i, named))));
                case "POST" when action.Contains("PreviousNext", StringComparison.OrdinalIgnoreCase):
                    return Json(PreviousNext(items, body as JObject ?? new JObject()));
                case "POST" when Regex.IsMatch(action, "Subset|GetPaged|PagedAndSorted", RegexOptions.IgnoreCase):
                    return Json(Page(items, body as JObject ?? new JObject(), searched));
            }

            // Any other route answers from what the controller holds, in the shape its callers
            // read: a page for a subset request, a Pair list, the list (names under ListActions in
            // the settings) or one object. A call that only acts is recorded in the log above and
            // answered with what it sent.
            // A route under Results answers the stored result that holds every id sent (a number
            // under a name ending in Id, or in a list under one ending in Ids) as the value of one
            // of its own ...Id properties, at any depth; nothing while none holds them.
            if (_results.Contains(name) && body is JObject asked)
            {
                var sentIds = asked.Properties().Where(p => p.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase) || p.Name.EndsWith("Ids", StringComparison.OrdinalIgnoreCase))
                    .SelectMany(p => p.Value is JArray list ? list.Children() : (IEnumerable<JToken>)[p.Value]).Where(v => v.Type == JTokenType.Integer).Select(v => v.ToString()).ToList();
                return Json(items.FirstOrDefault(i => sentIds.Count > 0 && sentIds.All(id => i.DescendantsAndSelf().OfType<JProperty>()
                    .Any(p => p.Name.EndsWith("Id", StringComparison.OrdinalIgnoreCase) && p.Value is JValue v && v.ToString() == id))) ?? (JToken)JValue.CreateNull());
            }
            // A route under OfSent answers the stored items whose property named there holds the Id of
            // an item sent (the entries of the lists chosen); "Property/Lines" answers their lines.
            // They are read in the caller's shape, so the values they do not hold (nulls) are left out.
            if (Named(_ofSent, method, path)?.ToString().Split('/') is [var by, .. var lines] && body is JArray sentItems)
            {
                var owned = items.Where(i => sentItems.Any(s => Get(i, by) is JToken v && string.Equals(v.ToString(), (s is JObject o ? IdOf(o) : s)?.ToString(), StringComparison.OrdinalIgnoreCase)));
                var answered = (lines.Length == 0 ? owned : owned.SelectMany(i => Get(i, lines[0]) as JArray ?? new JArray())).Select(i => i.DeepClone()).ToList();
                foreach (var none in answered.OfType<JObject>().SelectMany(i => i.Properties()).Where(p => p.Value.Type == JTokenType.Null).ToList()) none.Remove();
                return Json(new JArray(answered));
            }
            // The one object a controller keeps (settings: ObjectActions): Set... replaces it with what
            // was sent, any other name answers it (or what was sent, while there is none).
            // A controller under ObjectKeys keeps one such object per value of the filters named (By), sent
            // in a subset request or in the object's own; for values with none stored it answers Empty.
            if (_objectActions.Contains(name))
            {
                var keys = _objectKeys.GetValue(key, StringComparison.OrdinalIgnoreCase) as JObject;
                string KeyOf(JToken sent) => string.Join('|', keys?["By"]?.Values<string>().Select(f => FilterValue(sent, f)) ?? []);
                var kept = items.Where(i => KeyOf(i) == KeyOf(body)).ToList();
                if (name.StartsWith("Set", StringComparison.OrdinalIgnoreCase) && body is JObject replacing)
                {
                    items.RemoveAll(kept.Contains);
                    items.Add((JObject)replacing.DeepClone());
                    kept = [items[^1]];
                }
                return Json(kept.LastOrDefault() ?? keys?["Empty"] ?? body ?? new JObject());
            }
            if (method == "POST" && body is JObject request && (Get(request, "StartIndex") ?? Get(request, "Start")) != null && !_listActions.Contains(name))
                return Json(Page(items, request, searched));
            // An enum's pairs (GetEnumPairs/{name}) are the members of the front end's enum of that name.
            if (method == "GET" && segments.Length >= 2 && segments[^2].Equals("GetEnumPairs", StringComparison.OrdinalIgnoreCase) && EnumPairs(segments[^1]) is JArray pairs)
                return Json(pairs);
            if (method is "GET" or "POST" && (name.EndsWith("Pairs", StringComparison.OrdinalIgnoreCase) || key.Equals("Pairs", StringComparison.OrdinalIgnoreCase)))
                return Json(new JArray(items.Select(i => new JObject { ["Key"] = IdOf(i), ["Value"] = Describe(i) })));
            // A Tree... read answers a tree of the items that hold the values its route names (e.g. the
            // version asked): each under the item its parent property names (settings: Parents), the
            // others under one root; whatever its later segments name (e.g. WithOrganogrammaId).
            if (method == "GET" && rest.FirstOrDefault()?.StartsWith("Tree", StringComparison.OrdinalIgnoreCase) == true)
            {
                var shown = named == null ? items : items.Where(i => HoldsValues(i, named)).ToList();
                var parent = _parents.GetValue(key, StringComparison.OrdinalIgnoreCase)?.ToString();
                JObject Above(JObject item) => Get(item, parent) is JToken p ? shown.FirstOrDefault(h => SameId(h, p)) : null;
                JArray Under(JObject above) => new(shown.Where(i => Above(i) == above).Select(i => new JObject { ["NodeData"] = i, ["children"] = Under(i) }));
                return Json(new JObject { ["NodeData"] = null, ["children"] = Under(null) });
            }
            // A route under Ancestors answers the stored items above the one whose Id is sent under the
            // property named, its parent first (settings: Parents).
            if (Named(_ancestors, method, path) is JToken sentId && body is JObject child)
            {
                var parent = _parents.GetValue(key, StringComparison.OrdinalIgnoreCase)?.ToString();
                var chain = new JArray();
                for (var up = items.FirstOrDefault(i => SameId(i, Get(child, sentId.ToString()))); up != null && chain.Count < items.Count;)
                    if ((up = Get(up, parent) is JToken p ? items.FirstOrDefault(i => SameId(i, p)) : null) != null) chain.Add(up);
                return Json(chain);
            }
            // A list read by ids ("...ByIds") answers the stored items that have those ids.
            if (_listActions.Contains(name) && name.EndsWith("ByIds", StringComparison.OrdinalIgnoreCase) && body is JArray ids)
                return Json(new JArray(items.Where(i => ids.Any(id => SameId(i, id)))));
            // A list read sent with filters (SearchColumns, Filters) answers the items that match them.
            if (_listActions.Contains(name))
                return Json(new JArray(body is JObject query && (Get(query, "SearchColumns") ?? Get(query, "Filters")) is JArray ? Query(items, query, searched) : items));
            // A read whose route names the values in its segments answers the stored item that holds them.
            if (method == "GET" && named != null)
                return items.FirstOrDefault(i => HoldsValues(i, named)) is JObject match ? Json(match) : NotFound(named.ToString(Formatting.None));
            // A Get... read (or a download) on the id of a stored item answers that item.
            if (method == "GET" && (name.StartsWith("Get", StringComparison.OrdinalIgnoreCase) || _downloads.Contains(name)) && segments.Length > 0 && items.FirstOrDefault(i => SameId(i, segments[^1])) is JObject got)
                return Json(got);
            // A Get... read by posted values answers the stored item that holds the same values.
            if (method == "POST" && name.StartsWith("Get", StringComparison.OrdinalIgnoreCase) && body is JObject sent && items.FirstOrDefault(i => HoldsValues(i, sent)) is JObject held)
                return Json(held);
            // A read posted to the route of a store itself (nothing after it) answers the item it holds last.
            if (method == "POST" && action == "" && keyLength == segments.Length && items.Count > 0)
                return Json(items[^1]);
            // An action posted with no body on the id of a stored item answers that item.
            if (method == "POST" && body is null or { Type: JTokenType.Null } && segments.Length > 0 && items.FirstOrDefault(i => SameId(i, segments[^1])) is JObject acted)
                return Json(acted);
            // A list sent to an Update... route replaces the stored items of the same Ids and adds the others.
            if (method is "POST" or "PUT" && name.StartsWith("Update", StringComparison.OrdinalIgnoreCase) && body is JArray sentList)
            {
                foreach (var item in sentList.OfType<JObject>())
                {
                    var at2 = items.FindIndex(i => SameId(i, IdOf(item)));
                    if (at2 >= 0) items[at2] = (JObject)item.DeepClone(); else items.Add((JObject)item.DeepClone());
                }
                return Json(sentList);
            }
            // An Update... action on a stored item (by the Id it sends) stores what was sent.
            if (method is "POST" or "PUT" && name.StartsWith("Update", StringComparison.OrdinalIgnoreCase) && body is JObject changed
                && items.FindIndex(i => SameId(i, IdOf(changed))) is var stored and >= 0)
                return Json(items[stored] = WithNewIds((JObject)changed.DeepClone()));
            return Json(method is "POST" or "PUT" ? body ?? new JObject() : new JObject());
        }
    }

    /// <summary>
    /// The values given, each written "{Property}" taken from the item (else from the route's values), or
    /// "{Files[0].FileName}" from inside it; one written with such parts is the text they make, or the day it reads as ("{Etos}-{Minas}-{Imera}").
    /// </summary>
    private static JObject Made(JObject values, JObject from, JObject named) =>
        new(values.Properties().Select(v => new JProperty(v.Name, Filled(v.Value, from, named) ?? JValue.CreateNull())));

    private static JToken Filled(JToken value, JObject from, JObject named)
    {
        if (value.Type != JTokenType.String || !value.ToString().Contains('{')) return value.DeepClone();
        JToken Part(string name) => Get(from, name) ?? (from.SelectToken(name) is { Type: not JTokenType.Null } inside ? inside : null) ?? (named == null ? null : Get(named, name));
        if (Regex.Match(value.ToString(), @"^\{([\w.\[\]]+)\}$") is { Success: true } whole) return Part(whole.Groups[1].Value)?.DeepClone();
        var missing = false;
        var text = Regex.Replace(value.ToString(), @"\{(\w+)\}", m => Part(m.Groups[1].Value)?.ToString() ?? (missing = true).ToString());
        return missing ? null : DateTime.TryParseExact(text, "yyyy-M-d", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var day) ? day : text;
    }

    /// <summary>
    /// A Gathers template filled for an id: "{Id}" is the id, "{Store}" the stored item of that id,
    /// "{Store.Property}" a value of it, "{Store[Property]}" the stored items whose Property holds the id ("{Store[]}": all), and a
    /// trailing "[Name=Value]" keeps the items of a list that hold Value; a property read on a list is read on each
    /// of its items. A list of one template holds it once for each item of the list that its placeholder finds, its
    /// other placeholders filled for that item's id, or read through it ("store/{IdProperty}/Property"); an object's
    /// "" takes the properties of what its placeholder finds, beside its own.
    /// </summary>
    private JToken Fill(JToken template, JToken id, string placeholder = null, JToken found = null)
    {
        switch (template)
        {
            case JValue { Type: JTokenType.String } text when Regex.Match((string)text, @"^\{(.+)\}$") is { Success: true } named:
                return named.Groups[1].Value == placeholder ? found.DeepClone()
                    : found is JObject item && named.Groups[1].Value.Contains("/{") ? ValueAt(item, named.Groups[1].Value.Split('/'))?.DeepClone() ?? JValue.CreateNull() : Found(named.Groups[1].Value, id);
            case JArray { Count: 1 } each when (each[0] is JContainer inner ? inner.DescendantsAndSelf() : [each[0]]).OfType<JValue>().Select(v => Regex.Match(v.ToString(), @"^\{(.+)\}$")).FirstOrDefault(m => m.Success) is { } listed:
                return new JArray((Found(listed.Groups[1].Value, id) as JArray ?? []).Select(item => Fill(each[0], (item is JObject one ? IdOf(one) : null) ?? id, listed.Groups[1].Value, item)));
            case JObject shape:
                var filled = new JObject();
                foreach (var (name, value) in shape) if (name != "") filled[name] = Fill(value, id, placeholder, found);
                if (shape.ContainsKey("") && Fill(shape[""], id, placeholder, found) is JObject spread)
                    foreach (var property in spread.Properties()) filled[property.Name] ??= property.Value.DeepClone();
                return filled;
            default:
                return template?.DeepClone();
        }
    }

    private JToken Found(string path, JToken id)
    {
        if (path == "Id") return id;
        var parts = Regex.Match(path, @"^([\w/]+?)((?:\.\w+)*)(?:\[(\w*)(?:=([^\]]*))?\])?((?:\.\w+)*)$");
        var store = Items(parts.Groups[1].Value);
        // A property read on a list is read on each of its items.
        static JToken Read(JToken value, string name) =>
            value is JObject o ? Get(o, name) : value is JArray list ? new JArray(list.OfType<JObject>().Select(i => Get(i, name)).Where(v => v != null)) : null;
        JToken value = parts.Groups[3].Success && !parts.Groups[4].Success
            ? new JArray(store.Where(i => parts.Groups[3].Value == "" || string.Equals(Get(i, parts.Groups[3].Value)?.ToString(), id?.ToString(), StringComparison.OrdinalIgnoreCase)))
            : store.FirstOrDefault(i => SameId(i, id));
        foreach (var name in parts.Groups[2].Value.Split('.', StringSplitOptions.RemoveEmptyEntries)) value = Read(value, name);
        if (parts.Groups[4].Success && value is JArray list)
            value = new JArray(list.OfType<JObject>().Where(i => string.Equals(Get(i, parts.Groups[3].Value)?.ToString(), parts.Groups[4].Value, StringComparison.OrdinalIgnoreCase)));
        foreach (var name in parts.Groups[5].Value.Split('.', StringSplitOptions.RemoveEmptyEntries)) value = Read(value, name);
        return value?.DeepClone() ?? JValue.CreateNull();
    }

    /// <summary>
    /// What a store holds now (a copy of its list); "GetEnumPairs/{EnumName}" holds that enum's pairs.
    /// </summary>
    public List<JObject> Items(string store)
    {
        // The members of a front-end enum ("GetEnumPairs/{EnumName}", as that route answers them), each under its number's Id.
        if (store?.Split('/') is ["GetEnumPairs", var enumName] && EnumPairs(enumName) is JArray pairs) return pairs.OfType<JObject>().Select(p => new JObject(p) { ["Id"] = p["Key"] }).ToList();
        if (!_controllers.TryGetValue(store ?? "", out var items)) return [];
        lock (items) return items.ToList();
    }

    /// <summary>
    /// The value of an item's property ("Property", or "List/Property": that property of each item of its list), or of
    /// the item of another store that its id names ("store/{IdProperty}/Property"), or of the last item of another store
    /// that names it ("store/[IdProperty]/Property", "store/[List.IdProperty]/Property": one of its list's items names it);
    /// with no property after it, that whole item.
    /// </summary>
    private JToken ValueAt(JObject item, string[] path)
    {
        if (path.Length == 0) return item;
        var at = Array.FindIndex(path, p => p.StartsWith('{') || p.StartsWith('['));
        if (at < 0) return path.Aggregate((JToken)item, (value, step) => value is JArray list ? new JArray(list.OfType<JObject>().Select(i => Get(i, step)).Where(v => v != null)) : value is JObject one ? Get(one, step) : null);
        var others = Items(string.Join('/', path[..at]));
        var named = path[at].StartsWith('[') ? others.LastOrDefault(i => ValueAt(i, path[at][1..^1].Split('.')) is JToken ids && (ids as JArray ?? new JArray(ids)).Any(id => SameId(item, id)))
            : others.FirstOrDefault(i => SameId(i, Get(item, path[at][1..^1])));
        return named == null ? null : ValueAt(named, path[(at + 1)..]);
    }

    /// <summary>
    /// The item, each new item of its lists (an Id of 0 or below, as the sender's temporary one) with an id of
    /// its own, as the back end's store gives it; items that hold an id keep it.
    /// </summary>
    private JObject WithNewIds(JObject item)
    {
        foreach (var id in item.Descendants().OfType<JProperty>().Where(p => p.Name.Equals("Id", StringComparison.OrdinalIgnoreCase) && p.Parent?.Parent is JArray
                     && p.Value.Type == JTokenType.Integer && (long)p.Value <= 0).ToList())
            id.Value = Interlocked.Increment(ref _lastId);
        return item;
    }

    /// <summary>
    /// The Id given and the Ids of the items of the store under it, at any depth (settings: Parents).
    /// </summary>
    private List<JToken> AndUnder(string store, JToken id)
    {
        var parent = _parents.GetValue(store, StringComparison.OrdinalIgnoreCase)?.ToString();
        var all = Items(store);
        var ids = new List<JToken> { id };
        for (var i = 0; i < ids.Count; i++)
            ids.AddRange(all.Where(u => Get(u, parent)?.ToString() == ids[i].ToString() && !ids.Any(known => SameId(u, known))).Select(IdOf).ToList());
        return ids;
    }

    /// <summary>
    /// A route under Spawns stores, beside each item it stores, an item of the values given in each store named
    /// ("{Property}": the stored item's value), where the stored item holds the first of them (e.g. a new position's
    /// placement of the employee sent with it).
    /// </summary>
    private void Spawn(string method, string path, JObject created)
    {
        foreach (var (store, values) in Named(_spawns, method, path) as JObject ?? new JObject())
        {
            var made = Made((JObject)values, created, null);
            if (made.Properties().FirstOrDefault()?.Value.Type is null or JTokenType.Null) continue;
            made["Id"] = Interlocked.Increment(ref _lastId);
            var into = _controllers.GetOrAdd(store, _ => new List<JObject>());
            lock (into) into.Add(made);
        }
    }

    /// <summary>
    /// A new item of a store under Defaults, with the values named there where the sender sent none
    /// (written "{Property}": the item's own value, see Filled).
    /// </summary>
    private JObject WithDefaults(string store, JObject created)
    {
        foreach (var (name, value) in _defaults.GetValue(store, StringComparison.OrdinalIgnoreCase) as JObject ?? new JObject())
            if (Get(created, name) == null && Filled(value, created, null) is JToken filled)
            {
                created.Properties().FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase))?.Remove();
                created[name] = filled;
            }
        return created;
    }

    /// <summary>
    /// The settings of a job that the notifications hub reports (Jobs), by its name.
    /// </summary>
    public JObject Job(string name) => _jobs.GetValue(name, StringComparison.OrdinalIgnoreCase) as JObject;

    /// <summary>
    /// Sets the values on the stored item of that Id, as the back end marks the item of a job at its end.
    /// </summary>
    public void Mark(string store, JToken id, JObject values)
    {
        if (!_controllers.TryGetValue(store ?? "", out var items)) return;
        lock (items) items.FirstOrDefault(i => SameId(i, id))?.Merge(values);
    }

    /// <summary>
    /// The value of the filter of that name in a subset request, or in the subset request an object carries.
    /// </summary>
    private static string FilterValue(JToken sent, string name)
    {
        if (sent is not JObject request) return null;
        var filters = Get(request, "Filters") ?? (Get(request, "SubsetRequest") is JObject inner ? Get(inner, "Filters") : null);
        return (filters as JArray)?.OfType<JObject>().FirstOrDefault(f => string.Equals((string)Get(f, "PropertyName"), name, StringComparison.OrdinalIgnoreCase)) is JObject filter
            ? Get(filter, "Filter")?.ToString() : null;
    }

    /// <summary>
    /// Serialises an answer; no answer reports an active contract or module, whatever the settings
    /// or the stored data say.
    /// </summary>
    public static IResult Json(JToken token)
    {
        token = token.DeepClone();
        foreach (var status in (token is JContainer all ? all.DescendantsAndSelf() : []).OfType<JProperty>().ToList())
        {
            if (status.Name.EndsWith("AppStatus", StringComparison.OrdinalIgnoreCase) || status.Name.EndsWith("ModuleStatus", StringComparison.OrdinalIgnoreCase))
                status.Value = new JObject { ["Status"] = 3, ["ExpireDate"] = null, ["Message"] = "Not active" }; // 3: NotIncluded
        }
        return Results.Text(token.ToString(Formatting.None), "application/json");
    }

    /// <summary>
    /// The members of the enum of that name in the front end's assemblies (beside the stand-in),
    /// each as its number and its description (or name); null when there is no such enum.
    /// </summary>
    private static JArray EnumPairs(string enumName) =>
        Enums.Value.TryGetValue(enumName, out var type)
            ? new JArray(Enum.GetValues(type).Cast<Enum>().Select(value =>
            {
                var member = type.GetField(value.ToString());
                var text = member?.GetCustomAttributes(typeof(System.ComponentModel.DescriptionAttribute), false).OfType<System.ComponentModel.DescriptionAttribute>().FirstOrDefault()?.Description
                           ?? member?.GetCustomAttributes(typeof(System.ComponentModel.DataAnnotations.DisplayAttribute), false).OfType<System.ComponentModel.DataAnnotations.DisplayAttribute>().FirstOrDefault()?.Name
                           ?? value.ToString();
                return new JObject { ["Key"] = Convert.ToInt32(value), ["Value"] = text };
            }))
            : null;

    private static readonly Lazy<Dictionary<string, Type>> Enums = new(() =>
    {
        foreach (var file in Directory.GetFiles(AppContext.BaseDirectory, "FenraRo.*.dll"))
        {
            try { System.Reflection.Assembly.LoadFrom(file); } catch (Exception e) when (e is BadImageFormatException or FileLoadException) { }
        }
        var enums = new Dictionary<string, Type>();
        foreach (var type in AppDomain.CurrentDomain.GetAssemblies()
                     .Where(a => a.GetName().Name?.StartsWith("FenraRo.") == true)
                     .SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.OfType<Type>(); } })
                     .Where(t => t.IsEnum))
            enums.TryAdd(type.Name, type);
        return enums;
    });

    private static JObject Page(List<JObject> items, JObject request, string[] searched = null)
    {
        var rows = Query(items, request, searched);
        var start = (int?)Get(request, "StartIndex") ?? (int?)Get(request, "Start") ?? 0;
        var length = (int?)Get(request, "Length") ?? 0;
        var data = rows.Skip(Math.Max(start, 0)).Take(length > 0 ? length : int.MaxValue);
        // One shape for every page type of the front ends: SubSetResponse, Subset and FilteredSortedResponseDto.
        return new JObject
        {
            ["RecordsTotal"] = items.Count, ["RecordsFiltered"] = rows.Count,
            ["TotalLength"] = items.Count, ["FilteredLength"] = rows.Count,
            ["Data"] = new JArray(data), ["TotalSums"] = new JArray(), ["SumColumnResults"] = new JArray(),
        };
    }

    private static JObject PreviousNext(List<JObject> items, JObject request)
    {
        var rows = Query(items, request);
        var at = ((int?)Get(request, "StartIndex") ?? 0) + ((int?)Get(request, "ViewingIndex") ?? 0);
        JObject Info(int i) => i < 0 || i >= rows.Count ? null : new JObject
        {
            ["Id"] = IdOf(rows[i]), ["Perigrafi"] = Describe(rows[i]),
            ["PerigrafiAlternative"] = Get(rows[i], "PerigrafiAlternative"), ["Identifier"] = Get(rows[i], "Identifier"),
        };
        return new JObject { ["CurrentViewing"] = at + 1, ["TotalLength"] = rows.Count, ["Previous"] = Info(at - 1), ["Next"] = Info(at + 1) };
    }

    /// <summary>
    /// Filters (SubsetRequest.Filters or SearchPagingDto.SearchColumns) and sorts the items. A
    /// filter on a property the item lacks does not count, one it holds as null never matches;
    /// "{a,b}" matches any of a, b; text matches by containment, a day ("dd/MM/yyyy") a date of
    /// that day, an enum member's name its number, other values by equality. A word sent on each of the searched
    /// properties (settings: Searches) matches when any of them holds it.
    /// </summary>
    private static List<JObject> Query(List<JObject> items, JObject request, string[] searched = null)
    {
        var words = new HashSet<string>(searched ?? [], StringComparer.OrdinalIgnoreCase);
        var filters = ((Get(request, "Filters") ?? Get(request, "SearchColumns")) as JArray ?? new JArray())
            .OfType<JObject>()
            .Select(f => (Name: (string)(Get(f, "PropertyName") ?? Get(f, "ColumnName")), Value: (Get(f, "Filter") ?? Get(f, "Value"))?.ToString()))
            .Where(f => !string.IsNullOrEmpty(f.Name) && !string.IsNullOrEmpty(f.Value))
            .ToList();
        var any = Get(request, "FilterOperator")?.ToString() is "1" or "Or";

        bool Matches(JObject item)
        {
            var results = filters.Where(f => !words.Contains(f.Name) && item.GetValue(f.Name, StringComparison.OrdinalIgnoreCase) != null).Select(f => Match(item.GetValue(f.Name, StringComparison.OrdinalIgnoreCase), f.Value, f.Name))
                .Concat(filters.Where(f => words.Contains(f.Name)).GroupBy(f => f.Value).Where(word => word.Any(f => Get(item, f.Name) != null))
                    .Select(word => word.Any(f => Get(item, f.Name) is JToken v && Match(v, f.Value))))
                .ToList();
            return results.Count == 0 || (any ? results.Any(r => r) : results.All(r => r));
        }

        IEnumerable<JObject> rows = items.Where(Matches);
        foreach (var sort in ((Get(request, "Sorts") as JArray) ?? new JArray()).OfType<JObject>().Reverse())
        {
            var name = (string)Get(sort, "PropertyName");
            var comparer = Comparer<JToken>.Create(Compare);
            rows = (bool?)Get(sort, "IsDescending") == true
                ? rows.OrderByDescending(i => Get(i, name), comparer)
                : rows.OrderBy(i => Get(i, name), comparer);
        }
        return rows.ToList();
    }

    private static bool Match(JToken value, string filter, string name = null)
    {
        // A list matches when one of its values does.
        if (value is JArray values) return values.Any(v => Match(v, filter, name));
        if (filter.StartsWith('{') && filter.EndsWith('}'))
            return filter[1..^1].Split(',').Any(f => string.Equals(value.ToString(), f, StringComparison.OrdinalIgnoreCase));
        // A null never matches a value.
        if (value.Type == JTokenType.Null) return false;
        // A range "[from,to]" (an empty bound is open, "(" or ")") holds dates or numbers between its bounds.
        if (filter.Length > 2 && filter[0] is '[' or '(' && filter[^1] is ']' or ')' && filter.Count(c => c == ',') == 1)
        {
            var bounds = filter[1..^1].Split(',');
            return InRange(value, bounds[0], (a, b) => a >= b) && InRange(value, bounds[1], (a, b) => a <= b);
        }
        // A member's name sent to filter a number matches that member of the front end's enum named
        // after the property (EidosThesis: MoriodotisiEidosThesis).
        if (value.Type == JTokenType.Integer && name != null && !long.TryParse(filter, out _)
            && Enums.Value.Values.FirstOrDefault(t => t.Name.EndsWith(name, StringComparison.OrdinalIgnoreCase) && Enum.IsDefined(t, filter)) is Type enumType)
            return (long)value == Convert.ToInt64(Enum.Parse(enumType, filter));
        // A day sent to filter a whole number (a year) matches that day's year.
        if (value.Type == JTokenType.Integer && DateTime.TryParseExact(filter, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var day))
            return (long)value == day.Year;
        // A day sent as text ("dd/MM/yyyy") matches a stored date of that day.
        if (value.Type == JTokenType.Date && DateTime.TryParseExact(filter, "dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out var date))
            return ((DateTime)value).Date == date;
        return value.Type == JTokenType.String
            ? value.ToString().Contains(filter, StringComparison.OrdinalIgnoreCase)
            : string.Equals(value.ToString(), filter, StringComparison.OrdinalIgnoreCase);
    }

    /// <summary>
    /// True when the item has at least one of the sent plain values and all the ones it has match (a list: one of its values;
    /// a list the item holds, e.g. Collects, matches a plain value sent when one of its values does).
    /// </summary>
    private static bool HoldsValues(JObject item, JObject sent)
    {
        var shared = sent.Properties().Where(p => p.Value is JValue { Type: not JTokenType.Null } or JArray && Get(item, p.Name) is JValue
            || p.Value is JValue { Type: not JTokenType.Null } && Get(item, p.Name) is JArray).ToList();
        return shared.Count > 0 && shared.All(p => (p.Value as JArray ?? new JArray(p.Value)).Any(v => (Get(item, p.Name) as JArray ?? new JArray(Get(item, p.Name)))
            .Any(held => string.Equals(held.ToString(), v.ToString(), StringComparison.OrdinalIgnoreCase))));
    }

    private static bool InRange(JToken value, string bound, Func<double, double, bool> holds)
    {
        if (string.IsNullOrWhiteSpace(bound)) return true;
        var culture = System.Globalization.CultureInfo.InvariantCulture;
        if (value.Type == JTokenType.Date || DateTime.TryParse(value.ToString(), culture, System.Globalization.DateTimeStyles.None, out _))
            return DateTime.TryParse(bound, culture, System.Globalization.DateTimeStyles.None, out var limit)
                   && holds(((DateTime)value).Date.Ticks, limit.Date.Ticks);
        return double.TryParse(value.ToString(), culture, out var number) && double.TryParse(bound, culture, out var edge) && holds(number, edge);
    }

    private static int Compare(JToken a, JToken b) =>
        a is JValue va && b is JValue vb && va.Type == vb.Type ? va.CompareTo(vb) : string.CompareOrdinal(a?.ToString(), b?.ToString());

    private static JToken Get(JObject o, string name) =>
        name == null ? null : o.GetValue(name, StringComparison.OrdinalIgnoreCase) is { Type: not JTokenType.Null } v ? v : null;

    private static JToken IdOf(JObject o) => Get(o, "Id");

    private static bool SameId(JObject o, JToken id) => id != null && string.Equals(IdOf(o)?.ToString(), id.ToString(), StringComparison.OrdinalIgnoreCase);

    private static JToken Describe(JObject o) =>
        Get(o, "Perigrafi") ?? o.Properties().FirstOrDefault(p => p.Value.Type == JTokenType.String)?.Value;

    private static void RemoveOtherIdCasings(JObject o)
    {
        foreach (var p in o.Properties().Where(p => p.Name != "Id" && p.Name.Equals("Id", StringComparison.OrdinalIgnoreCase)).ToList())
            p.Remove();
    }

    /// <summary>
    /// A route listed under Routes in the settings (its leading segments, optionally after the
    /// method) is answered as the route it names there, with the rest of its segments kept.
    /// </summary>
    private string[] Alias(string method, string[] segments, IEnumerable<string> query, out JObject named)
    {
        named = null;
        for (var n = segments.Length; n > 0; n--)
        {
            var prefix = string.Join('/', segments.Take(n));
            var to = _routes.GetValue($"{method} {prefix}", StringComparison.OrdinalIgnoreCase) ?? _routes.GetValue(prefix, StringComparison.OrdinalIgnoreCase);
            if (to == null) continue;
            // Segments written "{Name}" in the route it names take the called route's next segments, then as many of
            // the query string's values, in order (e.g. "?id=1&eidosMisthodosiasId=2"), as the values of those
            // properties (none where no segment is left).
            var target = to.ToString().Split('/', StringSplitOptions.RemoveEmptyEntries);
            var names = target.Where(t => t.StartsWith('{') && t.EndsWith('}')).Select(t => t[1..^1]).ToList();
            var rest = segments.Skip(n).ToArray();
            rest = rest.Concat(query.Take(Math.Max(names.Count - rest.Length, 0))).ToArray();
            if (names.Count > 0)
            {
                named = new JObject();
                for (var i = 0; i < names.Count; i++)
                    named[names[i]] = i >= rest.Length ? JValue.CreateNull() : long.TryParse(rest[i], out var number) ? number : rest[i];
                rest = rest.Skip(names.Count).ToArray();
            }
            return target.Where(t => !t.StartsWith('{')).Concat(rest).ToArray();
        }
        // Else a route named by its segments less the ids (ids inside it) is answered as the store
        // route it names, its ids after it.
        if (Named(_routes, method, string.Join('/', segments)) is JToken whole)
            return whole.ToString().Split('/', StringSplitOptions.RemoveEmptyEntries).Concat(segments.Where(s => long.TryParse(s, out _))).ToArray();
        return segments;
    }

    /// <summary>
    /// The longest run of leading segments that already names a controller, else the first segment.
    /// </summary>
    private int KnownPrefix(string[] segments)
    {
        for (var n = segments.Length; n > 1; n--)
            if (_controllers.ContainsKey(string.Join('/', segments.Take(n)))) return n;
        return Math.Min(1, segments.Length);
    }

    private static IResult NotFound(JToken id) => Results.Text($"Δεν βρέθηκε η εγγραφή {id}", "text/plain", statusCode: 404);

    private static async Task<JToken> ReadBody(HttpRequest request)
    {
        // An upload (a form with files) reads as its values (a "dto" part as the JSON it holds)
        // with the files' names and sizes under "Files"; a "dto" list holds one item per file, in
        // order, and reads as that list, each item with its own file's name and size.
        if (request.HasFormContentType)
        {
            var form = await request.ReadFormAsync();
            if (form.TryGetValue("dto", out var sentList) && TryParse(sentList) is JArray perFile)
            {
                foreach (var (item, file) in perFile.OfType<JObject>().Zip(form.Files))
                    item["Files"] = new JArray(new JObject { ["FileName"] = file.FileName, ["Length"] = file.Length });
                return perFile;
            }
            var sent = form.TryGetValue("dto", out var dto) && TryParse(dto) is JObject parsed ? parsed : new JObject();
            foreach (var field in form.Where(f => f.Key != "dto")) sent[field.Key] = field.Value.ToString();
            sent["Files"] = new JArray(form.Files.Select(f => new JObject { ["FileName"] = f.FileName, ["Length"] = f.Length }));
            return sent;
        }
        if (request.ContentType?.Contains("json", StringComparison.OrdinalIgnoreCase) != true) return null;
        var text = await new StreamReader(request.Body).ReadToEndAsync();
        try { return string.IsNullOrWhiteSpace(text) ? null : JToken.Parse(text); }
        catch (JsonReaderException) { return null; }
    }

    private static JToken TryParse(string text)
    {
        try { return JToken.Parse(text); } catch (JsonReaderException) { return null; }
    }
}
