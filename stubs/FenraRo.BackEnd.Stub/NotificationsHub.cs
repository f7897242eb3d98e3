// Stand-in for the suite's back end (another program, not in this repository): generic, for running
// the front ends on this machine. The notifications hub accepts the front ends' connections and the
// methods they invoke; there are no notifications, and the long jobs end without running.
using Microsoft.AspNetCore.SignalR;
using Newtonsoft.Json.Linq;

namespace FenraRo.BackEnd.Stub;

public class NotificationsHub : Hub
{
    private readonly ApiStore _store;

    public NotificationsHub(ApiStore store) => _store = store;

    private static object NoNotifications => new { Notifications = Array.Empty<object>(), TotalNotifications = 0 };

    public object GetUnreadNotificationsAsync() => NoNotifications;
    public object ClearUnreadNotifications(object notification) => NoNotifications;
    public object MarkNotificationsAsRead(int[] notificationIds) => NoNotifications;
    public Task JoinGroup(string group) => Groups.AddToGroupAsync(Context.ConnectionId, group);
    public Task LeaveGroup(string group) => Groups.RemoveFromGroupAsync(Context.ConnectionId, group);
    public void SetErgodotisId(int ergodotisId) { }

    // Long jobs: nothing runs; each is told that it has ended (finished, nothing done, no errors),
    // at once or a moment after it starts, with the counts of what it sent where the screen shows them.
    // Settings (Jobs in appsettings.json) name the stores whose items a job's end reports, and the
    // stored item that a job's end marks with the values its screen reads as done.

    private object ApografiEnded
    {
        get
        {
            // Nothing is fetched: each step reports how many items its store holds.
            var stores = _store.Job("PullOrganogrammaApografis");
            object Step(string name) => new { AllItemsCount = stores?[name] is JToken store ? _store.Items(store.ToString()).Count : 0, ItemsCreated = 0, ItemsUpdated = 0, Finished = true };
            return new { Finished = true, HasStoppingError = false, MonadesProg = Step("MonadesProg"), MonadesIerarxiaProg = Step("MonadesIerarxiaProg"), TheseisProg = Step("TheseisProg"), ErgazomenoiProg = Step("ErgazomenoiProg") };
        }
    }

    /// <summary>
    /// The merge search's end: nothing is compared, so each stored employee comes as a group of its own.
    /// </summary>
    private object MergeEnded
    {
        get
        {
            var employees = _store.Items(_store.Job("GetMergeErgazomenous")?["Ergazomenoi"]?.ToString() ?? "").Select(e =>
            {
                var employee = (JObject)e.DeepClone();
                employee["ErgazomenosId"] ??= employee["Id"];
                return new JObject { ["KiriaKartelaErgazomenosId"] = employee["Id"], ["KiriaKartelaErgazomenou"] = employee, ["Ergazomenoi"] = new JArray(employee) };
            }).ToList();
            return new { Finished = true, YpologismosCompleted = true, HasStoppingError = false, SynoloErgazomenon = employees.Count, YpologismenoiErgazomenoi = employees.Count, Ergazomenoi = System.Text.Json.JsonDocument.Parse(new JArray(employees).ToString()).RootElement };
        }
    }

    /// <summary>
    /// What marks the stored item of the job (by the Id of the item sent) with the values its screen reads as done.
    /// </summary>
    private Action MarkDone(string job, object sent)
    {
        if (_store.Job(job) is JObject done && sent is System.Text.Json.JsonElement { ValueKind: System.Text.Json.JsonValueKind.Object } item
            && JObject.Parse(item.GetRawText()).GetValue("Id", StringComparison.OrdinalIgnoreCase) is JToken id)
            return () => _store.Mark(done["Store"]?.ToString(), id, done["Done"] as JObject);
        return null;
    }


    // What an ended payroll job reports: finished, with no errors.
    private static object Ended => new { Finished = true, YpologismosCompleted = true, HasStoppingError = false, Errors = Array.Empty<object>(), Started = true, Completed = true };

    /// <summary>
    /// Reports Ended to the caller once the call that started the job has returned, as a job that
    /// runs on the back end would (the screen sets up its own progress after the call).
    /// </summary>
    private Task EndsLater(string progressed, Action ending = null)
    {
        var caller = Clients.Caller;
        _ = Task.Delay(300).ContinueWith(_ => { ending?.Invoke(); return caller.SendAsync(progressed, Ended); });
        return Task.CompletedTask;
    }

    private static int Count(object request, string property) =>
        request is System.Text.Json.JsonElement { ValueKind: System.Text.Json.JsonValueKind.String } text
            ? Count(System.Text.Json.JsonDocument.Parse(text.GetString() ?? "{}").RootElement, property)
        : request is System.Text.Json.JsonElement { ValueKind: System.Text.Json.JsonValueKind.Object } json
            ? json.EnumerateObject().Where(p => p.Name.Equals(property, StringComparison.OrdinalIgnoreCase) && p.Value.ValueKind == System.Text.Json.JsonValueKind.Array)
                  .Select(p => p.Value.GetArrayLength()).FirstOrDefault()
            : 0;

    public Task StartAnaktisiErgazomenonAnadromikou(object a1) => EndsLater("AnaktisiErgazomenonAnadromikouProgressed");
    public Task StartAnathesiProtyponMisthodosias(object a1) => Clients.Caller.SendAsync("AnathesiProtyponMisthodosiasProgressed", Ended);
    public Task StartAntlisiDedomenonApergionParousiologiou(object a1, object a2) => EndsLater("AntlisiDedomenonApergionParousiologiouProgressed");
    public Task StartAntlisiDedomenonApousionParousiologiou(object a1, object a2) => EndsLater("AntlisiDedomenonApousionParousiologiouProgressed");
    public Task StartAntlisiDedomenonAstheneiasParousiologiou(object a1, object a2) => EndsLater("AntlisiDedomenonAstheneiasParousiologiouProgressed");
    public Task StartAntlisiDedomenonYperorionParousiologiou(object a1, object a2) => EndsLater("AntlisiDedomenonYperorionParousiologiouProgressed");
    public Task StartAntlisiErgazomenonGiaAllagiKladonEidikotiton() => Clients.Caller.SendAsync("MazikiAntlisiErgazomenonGiaAllagiKladonEidikotitonProgressed", new { Finished = true, Ergazomenoi = Array.Empty<object>(), Errors = Array.Empty<object>() });
    public Task StartAntlisiErgazomenonMeTaSostaStoicheia(object a1) => Clients.Caller.SendAsync("AntlisiErgazomenonMeTaSostaStoicheiaProgressed", Ended);
    public Task StartAntlisiErgazomenonParousiologiou(object a1) => EndsLater("AntlisiErgazomenonParousiologiouProgressed");
    public Task StartAntlisiOlonTonDedomenonParousiologiou(object a1, object a2) => EndsLater("AntlisiOlonTonDedomenonParousiologiouProgressed");
    public Task StartApostoliEmailApodeixisPliromisErgazomenou(object a1) => EndsLater("ApostoliEmailApodeixisPliromisErgazomenouProgressed");
    public void StartCheckKlimakia() { }
    public Task StartCreateAnadromikaStoicheiaSynola(object a1) => EndsLater("CreateAnadromikaStoicheiaSynolaProgressed");
    public Task StartDimiourgiaForon(object a1, object a2) => Clients.Caller.SendAsync("DimiourgiaForonProgressed", Ended);
    public Task StartDimiourgiaParametronYpologismou(object a1) => Clients.Caller.SendAsync("DimiourgiaParametronYpologismouProgressed", Ended);
    public Task StartEnimerosiOlonTonOsyk() => Clients.Caller.SendAsync("EnimerosiOlonTonOsykProgressed", Ended);
    public Task StartEnimerosiProtypaStoixeia() => Clients.Caller.SendAsync("EnimerosiProtypaStoixeiaProgressed", Ended);
    public Task StartEnimerosiSymvaseonErgani(object a1) => Clients.Caller.SendAsync("EnimerosiSymvaseonErganiProgressed", Ended);
    public Task StartGetMergeErgazomenous(object a1) => Clients.Caller.SendAsync("GetMergeErgazomenousProgressed", MergeEnded);
    public Task StartImportArcheioDayk(object a1) => EndsLater("ImportArcheioDaykProgressed");
    public Task StartMazikiAllagiKladonEidikotiton() => Clients.Caller.SendAsync("MazikiAllagiKladonEidikotitonProgressed", new { Finished = true, Ergazomenoi = Array.Empty<object>(), Errors = Array.Empty<object>() });
    public Task StartMazikiAnathesiOrarion(object a1) => Clients.Caller.SendAsync("MazikiAnathesiOrarionProgressed", new { YpologismosCompleted = true, SynoloErgazomenon = Count(a1, "ErgazomenoiIds"), YpologismenoiErgazomenoi = Count(a1, "ErgazomenoiIds"), Errors = Array.Empty<object>() });
    public Task StartMazikiAntlisiEggrafon(object a1) => Clients.Caller.SendAsync("MazikiAntlisiEggrafonProgressed", new { Finished = true, EggrafaErgazomenon = new Dictionary<int, object[]>(), Errors = Array.Empty<object>() });
    public Task StartMazikiApostoliEmailsApodeixisPliromis(object a1) => EndsLater("MazikiApostoliEmailsApodeixisPliromisProgressed");
    public Task StartMazikiApostoliEmailsVevaiosiFmy(object a1) => EndsLater("MazikiApostoliEmailsVevaiosiFmyProgressed");
    public Task StartMazikiEnarksiErgazomenon(object a1) => Clients.Caller.SendAsync("MazikiEnarksiErgazomenonProgressed", new { Finished = true, ErganiErgazomenoiMitroo = Array.Empty<object>(), ErganiErgazomenoiEidikaEntypa = Array.Empty<object>(), Errors = Array.Empty<object>() });
    public Task StartMazikiEnarksiErgazomenonApothikeusi(object a1) => Clients.Caller.SendAsync("MazikiEnarksiErgazomenonApothikeusiProgressed", new { Finished = true, SynoloEggrafon = Count(a1, "EpilegmenoiErgazomenoiAfms") + Count(a1, "ErgazomenoiExcel"), ApothikeumenesEggrafes = Count(a1, "EpilegmenoiErgazomenoiAfms") + Count(a1, "ErgazomenoiExcel"), ErganiErgazomenoiMitroo = Array.Empty<object>(), Errors = Array.Empty<object>() });
    public Task StartMazikiLipsiEggrafon(object a1) => Clients.Caller.SendAsync("MazikiLipsiEggrafonProgressed", new { InfoMessage = (string)null, ZippedEggrafaStream = (object)null, Error = (string)null });
    public Task StartMazikiProsthikiEggrafon(object a1) => Clients.Caller.SendAsync("MazikiProsthikiEggrafonProgressed", new { Finished = true, EggrafaErgazomenonIds = Array.Empty<int>(), HasStoppingError = false });
    public Task StartMazikoYpologismoMisthodosias(object a1) => EndsLater("YpologismosMisthodosiasProgressed");
    public Task StartMazikoYpologismoProsopikou(object a1) => EndsLater("YpologismosProsopikouProgressed", MarkDone("MazikoYpologismoProsopikou", a1));
    public Task StartPullOrganogrammaApografisExcel(object a1) => Clients.Caller.SendAsync("PullOrganogrammaApografisExcelProgressed", ApografiEnded);
    public Task StartPullOrganogrammaApografisPublicApi(object a1) => Clients.Caller.SendAsync("PullOrganogrammaApografisPublicApiProgressed", ApografiEnded);
    public Task StartSisxetisiEidikotiton() => Clients.Caller.SendAsync("SisxetisiEidikotitonProgressed", Ended);
    public Task StartSisxetisiKladon() => Clients.Caller.SendAsync("SisxetisiKladonProgressed", Ended);
    public Task StartYpologismoKatastasisFmy(object a1, object a2) => EndsLater("YpologismoKatastasisFmyProgressed");
    public Task StartYpologismosAnadromikon(object a1) => EndsLater("YpologismosAnadromikonProgressed");
    public Task StartYpologismosDedouleumenon(object a1) => EndsLater("YpologismosDedouleumenonProgressed");
    public Task StartYpologismosEggrafonDaykApoProtypa(object a1) => EndsLater("YpologismosEggrafonDaykApoProtypaProgressed");
    public Task StartYpologismosEggrafonDaykApoYparxousesMisthodosies(object a1) => EndsLater("YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed");
    public Task StartYpologismosMoriodotisis(object a1) => EndsLater("YpologismosMoriodotiseisProgressed", MarkDone("YpologismosMoriodotisis", a1));
    public Task StartYpologismosOrionAdeias(object a1) => Clients.Caller.SendAsync("YpologismosOrionAdeiasProgressed", new { YpologismosStarted = true, YpologismosCompleted = true, SynoloEggrafon = Count(a1, "ErgazomenoiIds"), YpologismenesEggrafes = Count(a1, "ErgazomenoiIds"), CalculationErrors = Array.Empty<object>(), SavedOria = Array.Empty<object>() });
}
