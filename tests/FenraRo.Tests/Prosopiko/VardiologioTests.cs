/*
 * Drives the shift-roster page and its list-assignment form in bUnit against the test back end.
 * Most tests store a schedule, employees and a roster for the current week through
 * HrisContext.Store, then pick the schedule in the combobox. They tick employees or add shifts,
 * and save. Success is then confirmed by polling the back end's GetAll. The waits repeat each
 * lambda until it stops throwing, so clicks inside them are retried until the elements appear.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The shift roster: a schedule's week, employees put on its shift cells and saved.
/// </summary>
public class VardiologioTests
{
    /// <summary>
    /// Monday of the current week at midnight: DayOfWeek counts Sunday as 0, so adding 6 and taking
    /// mod 7 gives the days since Monday. On a Wednesday, (3+6)%7 = 2 days back. On a Sunday,
    /// (0+6)%7 = 6 days back. On a Monday it is 0.
    /// </summary>
    private static readonly DateTime Deftera = DateTime.Today.AddDays(-(((int)DateTime.Today.DayOfWeek + 6) % 7));

    [Fact]
    public async Task An_employee_put_on_a_shift_of_the_chosen_schedule_is_saved_with_the_roster()
    {
        await using var ctx = await HrisContext.Start();
        // Store returns the stored object as JSON with its Id, which the roster and the Week
        // filter then refer to.
        var orario = await ctx.Store("Orario", new
        {
            Perigrafi = "Βάρδιες Α", EidosOrariou = 2, LeptaEvdomadiaios = 2400,
            Vardies = new[] { new { Id = 11, Perigrafi = "Πρωινή", OraEnarxis = "07:00:00", Lepta = 480, ImeresEvdomadas = 31 } }
        });
        await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιάννης" });
        // The roster is stored under the same subset request the page sends for this week and
        // schedule, so the page loads this empty Monday cell.
        await ctx.Store("vardiologio", new
        {
            SubsetRequest = Week(orario),
            KeliVardiasDtos = new[] { new { Perigrafi = "Πρωινή", OrarioId = orario["Id"], OrarioVardiaId = 11, Apo = Deftera.AddHours(7), Eos = Deftera.AddHours(15), Ergazomenoi = Array.Empty<object>() } },
            NotSavedErgazomenoiWithErrors = Array.Empty<object>()
        });

        // Opening the page is followed by focusing the combobox input to open its list, then a
        // mouse-down on the item to select the schedule.
        var app = ProsopikoScreens.Open(ctx, "/Vardiologio");
        app.WaitForAssertion(() => app.Find(".card-header .k-combobox input").Focus(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").Single(li => li.TextContent == "Βάρδιες Α").MouseDown(), TimeSpan.FromSeconds(30));
        // A reload of the employee list drops its ticks, so the employee is ticked again until the cell offers it.
        // Choosing a schedule loads the roster twice; the cells are used once both loads have ended.
        app.WaitForAssertion(() =>
        {
            // Checking that no loader is showing first keeps the clicks from landing on cells a
            // later load will replace.
            Assert.Empty(app.FindAll(".k-loader-container"));
            // A square icon marks an unticked employee; clicking the row ticks it, and the assign
            // button in the cell then adds the ticked employee.
            if (app.FindAll(".ergazomenos-listing .fa-square").Any()) app.Find(".ergazomenos-listing div").Click();
            app.Find(".keli-vardias button.btn-outline-primary").Click();
        }, TimeSpan.FromSeconds(30));
        // The cell label counts its employees, so "(1)" shows that the assignment took.
        app.WaitForAssertion(() => Assert.Contains("Πρωινή (1)", app.Markup), TimeSpan.FromSeconds(30));
        app.FindAll("button").Single(b => b.TextContent.Contains("Αποθήκευση βαρδιών")).Click();

        var saved = "";
        // Up to 50 reads about 100 ms apart. The delay sits in the loop's step part, so the first
        // read is immediate.
        for (var i = 0; i < 50 && !saved.Contains("Παπαδόπουλος"); i++, await Task.Delay(100))
            saved = await ctx.BackEndClient.GetStringAsync("api/vardiologio/GetAll");
        // Spaces are removed before the search so a non-empty employees array matches whatever the
        // JSON spacing.
        Assert.Contains("\"Ergazomenoi\":[{", saved.Replace(" ", ""));
    }

    [Fact]
    public async Task A_shift_added_with_a_days_plus_shows_at_once_and_is_saved_with_the_roster()
    {
        await using var ctx = await HrisContext.Start();
        // A schedule without shifts of its own: its shifts are added on the roster.
        await ctx.Store("Orario", new { Perigrafi = "Βάρδιες Α", EidosOrariou = 2, LeptaEvdomadiaios = 2400 });
        await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιάννης" });

        var app = ProsopikoScreens.Open(ctx, "/Vardiologio");
        app.WaitForAssertion(() => app.Find(".card-header .k-combobox input").Focus(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").Single(li => li.TextContent == "Βάρδιες Α").MouseDown(), TimeSpan.FromSeconds(30));
        // This button appears once the schedule is loaded, and it leads to the plus button that
        // opens the new-shift window.
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Ανάθεση σε προκαθορισμένη Βάρδια")).Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() =>
        {
            Assert.Empty(app.FindAll(".k-loader-container"));
            app.Find("button:has(i.fa-plus)").Click();
        }, TimeSpan.FromSeconds(30));
        // The text input is the shift description, and the later poll looks for it in the saved
        // roster.
        app.WaitForAssertion(() => app.Find(".k-window input.form-control[type=text]").Change("Έκτακτη"), TimeSpan.FromSeconds(30));
        app.FindAll(".k-window button").Single(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click();

        // The new cell must show before the roster is saved, not only after a reload.
        app.WaitForAssertion(() => Assert.Contains("Έκτακτη", app.Find(".keli-vardias").TextContent), TimeSpan.FromSeconds(30));
        // As above: the employee is ticked again until the new cell offers it.
        app.WaitForAssertion(() =>
        {
            if (app.FindAll(".ergazomenos-listing .fa-square").Any()) app.Find(".ergazomenos-listing div").Click();
            app.Find(".keli-vardias button.btn-outline-primary").Click();
        }, TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Αποθήκευση βαρδιών")).Click(), TimeSpan.FromSeconds(30));

        var saved = "";
        // The loop stops on the shift's description, then the employee's surname must be in the
        // same saved roster.
        for (var i = 0; i < 50 && !saved.Contains("Έκτακτη"); i++, await Task.Delay(100))
            saved = await ctx.BackEndClient.GetStringAsync("api/vardiologio/GetAll");
        Assert.Contains("Παπαδόπουλος", saved);
    }

    [Fact]
    public async Task A_shift_added_with_a_days_plus_alone_is_saved_with_the_roster()
    {
        await using var ctx = await HrisContext.Start();
        // No employee is stored, so the new shift is saved with nobody on it.
        await ctx.Store("Orario", new { Perigrafi = "Βάρδιες Α", EidosOrariou = 2, LeptaEvdomadiaios = 2400 });

        var app = ProsopikoScreens.Open(ctx, "/Vardiologio");
        app.WaitForAssertion(() => app.Find(".card-header .k-combobox input").Focus(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").Single(li => li.TextContent == "Βάρδιες Α").MouseDown(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() =>
        {
            Assert.Empty(app.FindAll(".k-loader-container"));
            app.FindAll("button").Single(b => b.TextContent.Contains("Ανάθεση σε προκαθορισμένη Βάρδια")).Click();
        }, TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() =>
        {
            Assert.Empty(app.FindAll(".k-loader-container"));
            app.Find("button:has(i.fa-plus)").Click();
        }, TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.Find(".k-window input.form-control[type=text]").Change("Έκτακτη"), TimeSpan.FromSeconds(30));
        app.FindAll(".k-window button").Single(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click();

        // The save button is clicked only once it is enabled, which it is after the new shift has
        // been added.
        app.WaitForAssertion(() => app.FindAll("button").Single(b => b.TextContent.Contains("Αποθήκευση βαρδιών") && !b.HasAttribute("disabled")).Click(), TimeSpan.FromSeconds(30));
        var saved = "";
        for (var i = 0; i < 50 && !saved.Contains("Έκτακτη"); i++, await Task.Delay(100))
            saved = await ctx.BackEndClient.GetStringAsync("api/vardiologio/GetAll");
        Assert.Contains("Έκτακτη", saved);
    }

    [Fact]
    public async Task Clearing_an_employees_shifts_of_one_day_from_the_list_leaves_the_other_days()
    {
        await using var ctx = await HrisContext.Start();
        // This schedule allows more than one shift assignment a day, which the list assignment
        // relies on.
        var orario = await ctx.Store("Orario", new
        {
            Perigrafi = "Βάρδιες Α", EidosOrariou = 2, LeptaEvdomadiaios = 2400, EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios = true,
            Vardies = new[] { new { Id = 11, Perigrafi = "Πρωινή", OraEnarxis = "07:00:00", Lepta = 480, ImeresEvdomadas = 31 } }
        });
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιάννης" });
        // The same employee is put on the Monday and the Tuesday cell of the stored roster.
        var assigned = new[] { new { Id = ergazomenos["Id"], Eponimo = "Παπαδόπουλος", Onoma = "Γιάννης" } };
        await ctx.Store("vardiologio", new
        {
            SubsetRequest = Week(orario),
            KeliVardiasDtos = new[]
            {
                new { Perigrafi = "Πρωινή", OrarioId = orario["Id"], OrarioVardiaId = 11, Apo = Deftera.AddHours(7), Eos = Deftera.AddHours(15), Ergazomenoi = assigned },
                new { Perigrafi = "Πρωινή", OrarioId = orario["Id"], OrarioVardiaId = 11, Apo = Deftera.AddDays(1).AddHours(7), Eos = Deftera.AddDays(1).AddHours(15), Ergazomenoi = assigned },
            },
            NotSavedErgazomenoiWithErrors = Array.Empty<object>()
        });

        var app = ProsopikoScreens.Open(ctx, "/Vardiologio");
        app.WaitForAssertion(() => app.Find(".card-header .k-combobox input").Focus(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").Single(li => li.TextContent == "Βάρδιες Α").MouseDown(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() =>
        {
            Assert.Empty(app.FindAll(".k-loader-container"));
            if (app.FindAll(".ergazomenos-listing .fa-square").Any()) app.Find(".ergazomenos-listing div").Click();
            // Unticked employees are ticked again first, since the list assignment works on the
            // ticked employees.
            app.FindAll("button").Single(b => b.TextContent.Contains("Ανάθεση Από Λίστα")).Click();
        }, TimeSpan.FromSeconds(30));
        // The second radio option of the list form is selected; the change is retried until the
        // radios render.
        app.WaitForAssertion(() => app.FindAll("input.k-radio")[1].Change(true), TimeSpan.FromSeconds(30));

        // Monday's shift is cleared for the employee, Tuesday's is kept.
        app.WaitForAssertion(() => app.FindAll(".k-window tbody .k-multiselect")[0].QuerySelector(".k-clear-value")!.Click(), TimeSpan.FromSeconds(30));

        // One cell must drop to zero employees while the other keeps one, which shows that only
        // Monday was cleared.
        app.WaitForAssertion(() =>
        {
            var cells = app.FindAll(".keli-vardias").Select(c => c.TextContent).ToList();
            Assert.Contains(cells, c => c.Contains("Πρωινή (0)"));
            Assert.Contains(cells, c => c.Contains("Πρωινή (1)"));
        }, TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task Each_week_of_the_schedule_shows_its_own_roster()
    {
        await using var ctx = await HrisContext.Start();
        var orario = await ctx.Store("Orario", new
        {
            Perigrafi = "Βάρδιες Α", EidosOrariou = 2, LeptaEvdomadiaios = 2400,
            Vardies = new[] { new { Id = 11, Perigrafi = "Πρωινή", OraEnarxis = "07:00:00", Lepta = 480, ImeresEvdomadas = 31 } }
        });
        // Only this week's roster is stored, so any other week has no cells.
        await ctx.Store("vardiologio", new
        {
            SubsetRequest = Week(orario),
            KeliVardiasDtos = new[] { new { Perigrafi = "Πρωινή", OrarioId = orario["Id"], OrarioVardiaId = 11, Apo = Deftera.AddHours(7), Eos = Deftera.AddHours(15), Ergazomenoi = Array.Empty<object>() } },
        });
        var app = ProsopikoScreens.Open(ctx, "/Vardiologio");
        app.WaitForAssertion(() => app.Find(".card-header .k-combobox input").Focus(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").Single(li => li.TextContent == "Βάρδιες Α").MouseDown(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => Assert.Contains("Πρωινή", app.Find(".keli-vardias").TextContent), TimeSpan.FromSeconds(30));

        // InvokeAsync runs the click on the renderer's dispatcher, since the week change starts an
        // async reload.
        await app.InvokeAsync(() => app.Find("button:has(i.fa-arrow-right)").Click());
        // The next week has no stored roster and shows no cells.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".keli-vardias")), TimeSpan.FromSeconds(30));

        // Going back reloads this week's stored roster, so its cell shows again.
        await app.InvokeAsync(() => app.Find("button:has(i.fa-arrow-left)").Click());
        app.WaitForAssertion(() => Assert.Contains("Πρωινή", app.Find(".keli-vardias").TextContent), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// The subset request of this week's roster of the schedule, as the page asks for it.
    /// </summary>
    private static object Week(Newtonsoft.Json.Linq.JObject orario) => new
    {
        Filters = new[] { new { PropertyName = "Apo", Filter = Deftera.ToString("s") }, new { PropertyName = "OrarioIds", Filter = orario["Id"]!.ToString() } }
    };

    [Fact]
    public async Task Picking_from_the_list_offers_only_the_shifts_that_fit_the_days_limit()
    {
        await using var ctx = await HrisContext.Start();
        // The day limit is 8 hours with three daily shifts of 240, 300 and 240 minutes. After the
        // 240-minute shift is picked, the 300-minute one would make 540 minutes (9 hours) and is
        // left out. The other 240-minute one makes 480 (8 hours) and is still offered.
        var orario = new OrarioDetailDto
        {
            EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios = true, MaxOresErgasiasImerisios = 8,
            Vardies = new List<OrarioVardiaDto>
            {
                new() { Id = 1, Perigrafi = "Τετράωρη", OraEnarxis = TimeSpan.FromHours(7), Lepta = 240, ImeresEvdomadas = ImeresEvdomadas.Kathimerines },
                new() { Id = 2, Perigrafi = "Πεντάωρη", OraEnarxis = TimeSpan.FromHours(11), Lepta = 300, ImeresEvdomadas = ImeresEvdomadas.Kathimerines },
                new() { Id = 3, Perigrafi = "Απογευματινή", OraEnarxis = TimeSpan.FromHours(15), Lepta = 240, ImeresEvdomadas = ImeresEvdomadas.Kathimerines },
            }
        };
        var state = new VardiologioStateService();
        // The form is rendered alone with empty selections and cells, so only the orario and the
        // week decide what it offers.
        var form = ctx.Render<AnathesiApoListaForm>(p => p
            .Add(f => f.Orario, orario)
            .Add(f => f.Evdomada, Evdomada.GetEvdomadaImeras(Deftera))
            .Add(f => f.SelectedErgazomenoi, new List<ErgazomenosForVardiesDto>())
            .Add(f => f.KeliVardiasVms, new List<KeliVardiasVm>())
            .Add(f => f.VardiologioStateService, state)
            .Add(f => f.BlockedErgazomenosIds, new Dictionary<DateTime, HashSet<int>>()));

        // The first multiselect is Monday's; clicking its input opens the list of shifts, and
        // clicking an item picks it.
        var deftera = form.FindAll(".k-multiselect")[0];
        deftera.QuerySelector(".form-control")!.Click();
        form.FindAll("li").First(li => li.TextContent.Contains("Τετράωρη")).Click();

        // The element is looked up again because picking a shift re-renders the form, and its list
        // is read once it reopens.
        form.FindAll(".k-multiselect")[0].QuerySelector(".form-control")!.Click();
        var offered = form.FindAll("li").Select(li => li.TextContent.Trim()).ToList();
        Assert.Contains(offered, o => o.Contains("Απογευματινή"));
        Assert.DoesNotContain(offered, o => o.Contains("Πεντάωρη"));
    }
}
