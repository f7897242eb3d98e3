/*
 * Renders a labelled, filterable Telerik combo box whose items are fetched page by page through
 * StoicheiaMisthodosiasHttpService, and reports the chosen item back to the parent. The combo
 * box's OnRead handler turns typed text into filters, waits out a 500 ms debounce, and calls
 * LoadSubset. LoadSubset fetches one page under a one-at-a-time lock and rebuilds the display
 * pairs. The value mapper fetches a single item by id, so a value that is not in the loaded page
 * still shows its text. SubsetRequest and Subset are shared state: each search replaces the
 * request, LoadSubset reads it and replaces Subset, and the selection handlers read the last
 * loaded Subset to build the code-or-id string.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using System.Linq.Expressions;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;

[Authorize]
[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class StoicheiaMisthodosiasSearch : ComponentBase, IDisposable
{
    [Parameter] public string Label { get; set; } = "Στοιχεία Μισθοδοσίας Πρότυπα";
    [Parameter] public int ItemHeight { get; set; } = 35;
    [Parameter] public string Class { get; set; } = "col-12";

    [Inject] public StoicheiaMisthodosiasHttpService StoicheiaMisthodosiasHttpService { get; set; }
    [Inject] private IJSRuntime _js { get; set; }

    private int? _stoicheioSelectedId;
    /// <summary>
    /// Any assignment of a different value, whether from the parent's parameter or from the combo
    /// box handler, raises SelectedStoicheioProtypoIdChanged without awaiting it.
    /// </summary>
    [Parameter]
    public int? StoicheioSelectedId
    {
        get { return _stoicheioSelectedId; }
        set
        {
            if (value != _stoicheioSelectedId)
            {
                _stoicheioSelectedId = value;
                SelectedStoicheioProtypoIdChanged.InvokeAsync(_stoicheioSelectedId);
            }
        }
    }

    private List<int>? _stoicheiaSelectedIds;
    /// <summary>
    /// Compared by reference: a new list with the same ids counts as a change and fires
    /// SelectedStoicheiaProtypaIdsChanged, while editing the current list in place fires nothing.
    /// </summary>
    [Parameter]
    public List<int>? StoicheiaSelectedIds
    {
        get { return _stoicheiaSelectedIds; }
        set
        {
            if (value != _stoicheiaSelectedIds)
            {
                _stoicheiaSelectedIds = value;
                SelectedStoicheiaProtypaIdsChanged.InvokeAsync(_stoicheiaSelectedIds);
            }
        }
    }

    [Parameter] public bool PollapliEpilogi { get; set; }
    [Parameter] public int? TyposStoicheiou { get; set; }
    [Parameter] public EventCallback<int?> SelectedStoicheioProtypoIdChanged { get; set; }
    [Parameter] public EventCallback<List<int>> SelectedStoicheiaProtypaIdsChanged { get; set; }
    [Parameter] public bool Required { get; set; }
    [Parameter] public bool ShowCount { get; set; }
    /// <summary>
    /// When true, the selection handlers also report each choice as ":" plus code or "!" plus id
    /// through the KodikoOrId callbacks.
    /// </summary>
    [Parameter] public bool UseKodikoOrId { get; set; }
    [Parameter] public EventCallback<string> SelectedStoicheioProtypoKodikoOrIdChanged { get; set; }
    [Parameter] public EventCallback<List<string>> SelectedStoicheiaProtypaKodikoOrIdsChanged { get; set; }

    /// <summary>
    /// Read during rendering and passed to EgLoader; it is true only while LoadSubset holds the
    /// lock.
    /// </summary>
    public bool IsLoadingStoicheiaProtypa;

    /// <summary>
    /// Pairs of id (Key) and display text (Value), rebuilt by every LoadSubset; while it is still
    /// null, the count badge shows nothing.
    /// </summary>
    public List<Pair<int?, string>>? StoicheiaProtypa { get; set; }

    /// <summary>
    /// Replaced by each search handler and read by LoadSubset, so the request built last is the one
    /// the next load fetches.
    /// </summary>
    protected SubsetRequest SubsetRequest;
    /// <summary>
    /// Holds the last page returned by the service; the selection handlers look up codes here, so
    /// only items from that page can be matched.
    /// </summary>
    protected virtual Subset<StoicheioMisthodosiasProtypoListDto> Subset { get; set; }
    public int TotalStoicheiaProtypa { get; set; }

    /// <summary>
    /// Shared by both search handlers for the debounce; each filtered search cancels it and
    /// replaces it.
    /// </summary>
    private CancellationTokenSource TokenSource = new CancellationTokenSource();

    /// <summary>
    /// One slot, so loads run one after another and their writes to Subset and StoicheiaProtypa
    /// never interleave.
    /// </summary>
    private readonly SemaphoreSlim LoadLock = new SemaphoreSlim(1, 1);

    protected override void OnInitialized()
    {
        // Gives SubsetRequest and Subset starting values before the combo box first reads data.
        InitializeSubset();
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed constants, including 9–11 inside the ShowCount branch, so
        // Blazor's diff can match each node between renders whether or not that branch runs.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", Class);
        builder.OpenElement(2, "label");
        builder.AddAttribute(3, "class", "d-flex align-items-center mb-1");
        builder.OpenElement(4, "span");
        builder.AddContent(5, Label);
        builder.AddContent(6, " ");
        builder.AddContent(7, Required ? "*" : "");
        builder.AddMarkupContent(8, "\r\n            (Τύπος Ομάδας - Κωδικός Έγκριτος - Συντομογραφία)\r\n");
        if (ShowCount)
        {
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "text-primary");
            // Shows the number of loaded pairs, for example " (20)" for 20 items; an empty or
            // unloaded list shows nothing.
            builder.AddContent(11, StoicheiaProtypa?.Count > 0 ? $" ({StoicheiaProtypa.Count})" : "");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(12, "\r\n\r\n    ");

        builder.OpenComponent<EgLoader>(13);
        builder.AddAttribute(14, "IsLoading", IsLoadingStoicheiaProtypa);
        builder.AddAttribute(15, "LoaderSize", "md");
        builder.CloseComponent();
        builder.AddMarkupContent(16, "\r\n\r\n    ");

        // The combo box requests its own pages of 20 through OnRead with virtual scrolling.
        builder.OpenComponent<TelerikComboBox<Pair<int?, string>, int?>>(17);
        builder.AddAttribute(18, "Data", StoicheiaProtypa);
        builder.AddAttribute(19, "ScrollMode", DropDownScrollMode.Virtual);
        builder.AddAttribute(20, "Placeholder", "Επιλογή...");
        // With virtual scrolling the selected value may not be in the loaded page, so the combo
        // box asks SearchStoicheioProtypoById for its text.
        builder.AddAttribute(21, "ValueMapper", new Func<int?, Task<Pair<int?, string>>>(SearchStoicheioProtypoById));
        builder.AddAttribute(22, "ValueField", "Key");
        builder.AddAttribute(23, "TextField", "Value");
        builder.AddAttribute(24, "OnRead", EventCallback.Factory.Create<ComboBoxReadEventArgs>(this, SearchStoicheioProtypo));
        builder.AddAttribute(25, "Value", StoicheioSelectedId);
        // Value, ValueChanged and ValueExpression take the place of @bind; the expression tells
        // the combo box which field is bound.
        builder.AddAttribute(26, "ValueExpression", (Expression<Func<int?>>)(() => StoicheioSelectedId));
        builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<int?>(this, OnStoicheioProtypoIdChanged));
        builder.AddAttribute(28, "Filterable", true);
        // Cast to decimal, the type of the combo box's ItemHeight parameter.
        builder.AddAttribute(29, "ItemHeight", (decimal)ItemHeight);
        builder.AddAttribute(30, "PageSize", 20);
        builder.AddAttribute(31, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(32, "ClearButton", true);
        builder.AddAttribute(33, "Class", "w-100");
        builder.CloseComponent();

        builder.CloseElement();
    }

    private async Task OnStoicheioProtypoIdChanged(int? stoicheioSelectedId)
    {
        // Goes through the setter, which raises SelectedStoicheioProtypoIdChanged only when the
        // value differs.
        StoicheioSelectedId = stoicheioSelectedId;

        if (UseKodikoOrId)
        {
            var item =
                Subset.Data.FirstOrDefault(x => x.Id == stoicheioSelectedId);

            // The reported value is ":" plus the official code when the item has one, else "!"
            // plus its id. Code 1234 gives ":1234"; no code and id 57 gives "!57". An id not in the
            // page gives "!" plus the id, and a cleared combo gives null.
            var value = item?.KodikosTaldevel is not null ? $":{item.KodikosTaldevel}" : stoicheioSelectedId is null ? null : $"!{stoicheioSelectedId}";
            await SelectedStoicheioProtypoKodikoOrIdChanged.InvokeAsync(value);
        }

        // Runs on every change, whether or not UseKodikoOrId is set; if the page lacks the
        // taldevelBlazor script, this call throws.
        await _js.InvokeVoidAsync("taldevelBlazor.hideAllTelerikAnimationContainers");
    }
    /// <summary>
    /// When UseKodikoOrId is set, codes come only from the last loaded Subset. Selected [5, 9],
    /// with item 5 (code 1234) on the page and item 9 absent, gives [":1234"], and the order
    /// follows Subset.Data rather than the order of selection.
    /// </summary>
    private async Task OnStoicheiaProtypaIdsChanged(List<int> stoicheiaSelectedIds)
    {
        StoicheiaSelectedIds = stoicheiaSelectedIds;

        await SelectedStoicheiaProtypaIdsChanged.InvokeAsync(StoicheiaSelectedIds);

        if (UseKodikoOrId)
        {
            var items =
                Subset.Data.Where(x => stoicheiaSelectedIds.Contains(x.Id)).Select(ss => ss.KodikosTaldevel.HasValue ? $":{ss.KodikosTaldevel}" : $"!{ss.Id}").ToList();

            await SelectedStoicheiaProtypaKodikoOrIdsChanged.InvokeAsync(items);
        }

    }

    protected void InitializeSubset()
    {
        // Starting request: the first 9999 rows, with no filters and no sorts.
        SubsetRequest = new SubsetRequest
        {
            StartIndex = 0,
            Length = 9999,
            Filters = new List<PropertyFilter>(),
            Sorts = new List<PropertySort>()
        };

        Subset = new Subset<StoicheioMisthodosiasProtypoListDto>();
    }
    protected async Task LoadSubset()
    {
        // A call made while a load is running waits for it to finish, then fetches its own
        // request.
        var request = SubsetRequest;
        await LoadLock.WaitAsync();
        IsLoadingStoicheiaProtypa = true;
        try
        {
            // Appends a Syntomografia sort to the captured request's own sort list.
            request.Sorts.Add(new PropertySort(nameof(StoicheioMisthodosiasProtypoListDto.Syntomografia), false));

            Subset = await StoicheiaMisthodosiasHttpService.GetListSubset(request);

            TotalStoicheiaProtypa = Subset.TotalLength;

            // Code 1234 with abbreviation ABC gives "<description> - 1234 - ABC"; with no code it
            // gives "<description> -  ABC", with two spaces.
            StoicheiaProtypa = Subset.Data.Select(x => new Pair<int?, string>(
                new int?(x.Id),
                $"{x.TyposOmadasStoicheiouMisthodosias.GetDescription()} - {(x.KodikosTaldevel.HasValue ? $"{x.KodikosTaldevel} -" : "")} {x.Syntomografia}")).ToList();
        }
        finally
        {
            // Runs even if the fetch throws, so a failed load never leaves the lock held; the
            // exception then passes to the caller and skips StateHasChanged.
            IsLoadingStoicheiaProtypa = false;
            LoadLock.Release();
        }

        this.StateHasChanged();
    }

    /// <summary>
    /// Same flow as SearchStoicheioProtypo, but for a multi-select's read event, and here an
    /// all-digit search key filters by Id instead of by text.
    /// </summary>
    protected async Task SearchStoicheioProtypoMultiSelect(MultiSelectReadEventArgs args)
    {
        SubsetRequest = new SubsetRequest
        {
            StartIndex = args.Request.Skip,
            Length = args.Request.PageSize,
            Sorts = new List<PropertySort>(),
            Filters = new List<PropertyFilter>(),
            FilterOperator = DataModel.FilterOperator.Or
        };

        Console.WriteLine("SearchStoicheioProtypoMultiSelect!!!");

        if (args.Request.Filters.Count > 0)
        {
            var searchKey = (args.Request.Filters[0] as Telerik.DataSource.FilterDescriptor).ConvertedValue.ToString().Trim();

            var propertyFilters = new List<PropertyFilter>();
            // A key such as "42" becomes an Id filter, while "0" adds no filter. A key trimmed to
            // empty also passes All, which is true on an empty string, and so gives an Id filter
            // with an empty value.
            if (searchKey.All(char.IsDigit))
            {
                var pf = new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Id), $"{searchKey}");

                if (searchKey != "0")
                {
                    propertyFilters.Add(pf);
                }


            }
            else
            {
                var sargs = searchKey.Split(" ");
                foreach (var sarg in sargs)
                {
                    propertyFilters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Onoma), $"{sarg}"));
                    propertyFilters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Syntomografia), $"{sarg}"));
                }

            }

            // Cancelling the previous source makes an earlier call's pending Task.Delay throw
            // TaskCanceledException, so that call ends there without loading; only the last
            // keystroke within 500 ms reaches LoadSubset.
            TokenSource.Cancel();
            TokenSource.Dispose();
            TokenSource = new CancellationTokenSource();

            var token = TokenSource.Token;

            // ====Το debounce παρακάτω έχει ως σκοπό τα όσα keypres επιτρέπουμε να εκτελεστεί μετά απο 500 millisecond
            await Task.Delay(500, token);

            SubsetRequest.Filters = propertyFilters;

        }

        // Appended to the same list as the text filters, after the debounce.
        if (TyposStoicheiou.HasValue)
            SubsetRequest.Filters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.TyposOmadasStoicheiouMisthodosias), $"{TyposStoicheiou.Value}"));


        await LoadSubset();

        // Data hands back the loaded page, and Total uses FilteredLength so that virtual scrolling
        // can size the list.
        if (args != null)
        {
            args.Data = StoicheiaProtypa != null ? StoicheiaProtypa : new List<Pair<int?, string>>();

            args.Total = Subset != null ? Subset.FilteredLength : 0;
        }
    }

    /// <summary>
    /// OnRead handler: builds a request for the window the combo box asks for (Skip, PageSize) and
    /// turns the first filter's trimmed text into one Onoma and one Syntomografia filter per word.
    /// "ab cd" gives four filters; because the split is on single spaces, "ab  cd" also yields an
    /// empty word.
    /// </summary>
    protected async Task SearchStoicheioProtypo(ComboBoxReadEventArgs args)
    {
        SubsetRequest = new SubsetRequest
        {
            StartIndex = args.Request.Skip,
            Length = args.Request.PageSize,
            Sorts = new List<PropertySort>(),
            Filters = new List<PropertyFilter>(),
            FilterOperator = DataModel.FilterOperator.Or
        };

        Console.WriteLine("SearchStoicheioProtypo!!!");

        // Logs the whole read request to the console as JSON on every read.
        Console.WriteLine(Newtonsoft.Json.JsonConvert.SerializeObject(args));

        if (args.Request.Filters.Count > 0)
        {
            var searchKey = (args.Request.Filters[0] as Telerik.DataSource.FilterDescriptor).ConvertedValue.ToString().Trim();

            var propertyFilters = new List<PropertyFilter>();

            var sargs = searchKey.Split(" ");
            foreach (var sarg in sargs)
            {
                propertyFilters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Onoma), $"{sarg}"));
                propertyFilters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.Syntomografia), $"{sarg}"));
            }

            // Same debounce: an earlier call still waiting is cancelled and ends without loading.
            TokenSource.Cancel();
            TokenSource.Dispose();
            TokenSource = new CancellationTokenSource();

            var token = TokenSource.Token;

            // ====Το debounce παρακάτω έχει ως σκοπό τα όσα keypres επιτρέπουμε να εκτελεστεί μετά απο 500 millisecond
            await Task.Delay(500, token);

            SubsetRequest.Filters = propertyFilters;

        }


        if (TyposStoicheiou.HasValue)
            SubsetRequest.Filters.Add(new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.TyposOmadasStoicheiouMisthodosias), $"{TyposStoicheiou.Value}"));


        await LoadSubset();

        if (args != null)
        {
            args.Data = StoicheiaProtypa != null ? StoicheiaProtypa : new List<Pair<int?, string>>(); ;
            
            args.Total = Subset != null ? Subset.FilteredLength : 0;
        }
    }

    /// <summary>
    /// Null, zero or negative ids map to (null, "") without a call. A positive id is fetched with
    /// GetById; code 1234 with abbreviation ABC gives "&lt;description&gt; - 1234 - - ABC", and
    /// with no code it gives "&lt;description&gt; -  - ABC".
    /// </summary>
    private async Task<Pair<int?, string>> SearchStoicheioProtypoById(int? id)
    {
        if (id == null)
        {
            return new Pair<int?, string>(null, "");
        }
        else if (id.Value > 0)
        {
            var settup = await StoicheiaMisthodosiasHttpService.GetById(id.Value);

            return new Pair<int?, string>(
                    new int?(settup.Id),
                    $"{settup.TyposOmadasStoicheiouMisthodosias.GetDescription()} - {(settup.KodikosTaldevel.HasValue ? $"{settup.KodikosTaldevel} -" : "")} - {settup.Syntomografia}");
        }

        return new Pair<int?, string>(null, "");
    }

    /// <summary>
    /// Null or empty input gives a list holding one (null, "") pair. Otherwise a single request
    /// filters Id by the whole list, packed by EnumerableToPropertyFilterValue, with a length large
    /// enough to return every match; ids the service does not return are simply absent from the
    /// result.
    /// </summary>
    private async Task<List<Pair<int?, string>>> SearchStoicheiaProtypaByIds(List<int>? ids)
    {
        if (ids == null || ids.Count == 0)
        {
            var result = new List<Pair<int?, string>>();

            result.Add(new Pair<int?, string>(null, ""));

            return result;
        }
        else if (ids != null && ids.Count() > 0)
        {

            var s = new SubsetRequest
            {
                Length = 99999999,
                Filters = new List<PropertyFilter>
                {
                    new PropertyFilter(
                        nameof(StoicheioMisthodosiasProtypoListDto.Id),
                        ids.EnumerableToPropertyFilterValue())
                },
                Sorts = new List<PropertySort>()
            };

            var subset = await StoicheiaMisthodosiasHttpService.GetListSubset(s);

            var listOfPairs = new List<Pair<int?, string>>();

            foreach (var item in subset.Data)
            {
                listOfPairs.Add(new Pair<int?, string>(
                         new int?(item.Id),
                         $"{item.TyposOmadasStoicheiouMisthodosias.GetDescription()} - {(item.KodikosTaldevel.HasValue ? $"{item.KodikosTaldevel} -" : "")} - {item.Syntomografia}"));

            }

            return listOfPairs;
        }


        var result2 = new List<Pair<int?, string>>();
        result2.Add(new Pair<int?, string>(null, ""));
        return result2;
    }

    /// <summary>
    /// Disposes the token source and ignores any exception it throws.
    /// </summary>
    public void Dispose()
    {
        try
        {
            TokenSource.Dispose();
        }
        catch { }
    }
}
