// Stand-in for the suite's back end (another program, not in this repository): generic, for running
// the front ends on this machine. The notifications hub accepts the front ends' connections and the
// methods they invoke; there are no notifications, and the long jobs are accepted without running.
using Microsoft.AspNetCore.SignalR;

namespace FenraRo.BackEnd.Stub;

public class NotificationsHub : Hub
{
    private static object NoNotifications => new { Notifications = Array.Empty<object>(), TotalNotifications = 0 };

    public object GetUnreadNotificationsAsync() => NoNotifications;
    public object ClearUnreadNotifications(object notification) => NoNotifications;
    public object MarkNotificationsAsRead(int[] notificationIds) => NoNotifications;
    public Task JoinGroup(string group) => Groups.AddToGroupAsync(Context.ConnectionId, group);
    public Task LeaveGroup(string group) => Groups.RemoveFromGroupAsync(Context.ConnectionId, group);
    public void SetErgodotisId(int ergodotisId) { }

    // Long jobs: accepted; nothing runs, so no progress is reported, except that the org chart's
    // imports, the FMY statement's calculation and e-mails, the DAYK imports and calculations and
    // the attendance register's fetches are told at once that they have ended (nothing done).

    private static object ApografiEnded
    {
        get
        {
            var step = new { AllItemsCount = 0, ItemsCreated = 0, ItemsUpdated = 0, Finished = true };
            return new { Finished = true, HasStoppingError = false, MonadesProg = step, MonadesIerarxiaProg = step, TheseisProg = step, ErgazomenoiProg = step };
        }
    }


    private static object StepsEnded => new { Finished = true, HasStoppingError = false, CurrentStep = 0, AllSteps = 0 };
    private static object FetchEnded => new { Finished = true, CurrentIndex = 0, SynoloIndex = 0, Errors = Array.Empty<object>() };

    /// <summary>
    /// Reports the job's end to the caller once the call that started it has returned, as a job
    /// that runs on the back end would.
    /// </summary>
    private Task Ended(string progressed, object progress)
    {
        var caller = Clients.Caller;
        _ = Task.Delay(300).ContinueWith(_ => caller.SendAsync(progressed, progress));
        return Task.CompletedTask;
    }

    public void StartAnaktisiErgazomenonAnadromikou(object a1) { }
    public void StartAnathesiProtyponMisthodosias(object a1) { }
    public Task StartAntlisiDedomenonApergionParousiologiou(object a1, object a2) => Ended("AntlisiDedomenonApergionParousiologiouProgressed", FetchEnded);
    public Task StartAntlisiDedomenonApousionParousiologiou(object a1, object a2) => Ended("AntlisiDedomenonApousionParousiologiouProgressed", FetchEnded);
    public Task StartAntlisiDedomenonAstheneiasParousiologiou(object a1, object a2) => Ended("AntlisiDedomenonAstheneiasParousiologiouProgressed", FetchEnded);
    public Task StartAntlisiDedomenonYperorionParousiologiou(object a1, object a2) => Ended("AntlisiDedomenonYperorionParousiologiouProgressed", FetchEnded);
    public void StartAntlisiErgazomenonGiaAllagiKladonEidikotiton() { }
    public void StartAntlisiErgazomenonMeTaSostaStoicheia(object a1) { }
    public Task StartAntlisiErgazomenonParousiologiou(object a1) => Ended("AntlisiErgazomenonParousiologiouProgressed", FetchEnded);
    public Task StartAntlisiOlonTonDedomenonParousiologiou(object a1, object a2) => Ended("AntlisiOlonTonDedomenonParousiologiouProgressed", FetchEnded);
    public void StartApostoliEmailApodeixisPliromisErgazomenou(object a1) { }
    public void StartCheckKlimakia() { }
    public void StartCreateAnadromikaStoicheiaSynola(object a1) { }
    public void StartDimiourgiaForon(object a1, object a2) { }
    public void StartDimiourgiaParametronYpologismou(object a1) { }
    public void StartEnimerosiOlonTonOsyk() { }
    public void StartEnimerosiProtypaStoixeia() { }
    public void StartEnimerosiSymvaseonErgani(object a1) { }
    public void StartGetMergeErgazomenous(object a1) { }
    public Task StartImportArcheioDayk(object a1) => Ended("ImportArcheioDaykProgressed", StepsEnded);
    public void StartMazikiAllagiKladonEidikotiton() { }
    public void StartMazikiAnathesiOrarion(object a1) { }
    public void StartMazikiAntlisiEggrafon(object a1) { }
    public void StartMazikiApostoliEmailsApodeixisPliromis(object a1) { }
    public Task StartMazikiApostoliEmailsVevaiosiFmy(object a1) => Ended("MazikiApostoliEmailsVevaiosiFmyProgressed", new { Started = true, Completed = true, ProcessedCount = 0, TotalCount = 0, Errors = Array.Empty<object>() });
    public void StartMazikiEnarksiErgazomenon(object a1) { }
    public void StartMazikiEnarksiErgazomenonApothikeusi(object a1) { }
    public void StartMazikiLipsiEggrafon(object a1) { }
    public void StartMazikiProsthikiEggrafon(object a1) { }
    public void StartMazikoYpologismoMisthodosias(object a1) { }
    public void StartMazikoYpologismoProsopikou(object a1) { }
    public Task StartPullOrganogrammaApografisExcel(object a1) => Clients.Caller.SendAsync("PullOrganogrammaApografisExcelProgressed", ApografiEnded);
    public Task StartPullOrganogrammaApografisPublicApi(object a1) => Clients.Caller.SendAsync("PullOrganogrammaApografisPublicApiProgressed", ApografiEnded);
    public void StartSisxetisiEidikotiton() { }
    public void StartSisxetisiKladon() { }
    public Task StartYpologismoKatastasisFmy(object a1, object a2) => Ended("YpologismoKatastasisFmyProgressed", new { YpologismosCompleted = true, HasStoppingError = false, YpologismenoiErgazomenoi = 0, SynoloErgazomenon = 0 });
    public void StartYpologismosAnadromikon(object a1) { }
    public void StartYpologismosDedouleumenon(object a1) { }
    public Task StartYpologismosEggrafonDaykApoProtypa(object a1) => Ended("YpologismosEggrafonDaykApoProtypaProgressed", StepsEnded);
    public Task StartYpologismosEggrafonDaykApoYparxousesMisthodosies(object a1) => Ended("YpologismosEggrafonDaykApoYparxousesMisthodosiesProgressed", StepsEnded);
    public void StartYpologismosMoriodotisis(object a1) { }
    public void StartYpologismosOrionAdeias(object a1) { }
}
