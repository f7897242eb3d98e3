/*
 * Tests the payroll run screens: the run list and the create form, a run's employees and excluded
 * employees, the org chart endpoint, and the days calendar dialog. Most tests store records
 * through a fresh HrisContext, render the app at a route, and retry their assertions until the
 * asynchronously loaded markup matches. Some tests then read the back end directly through
 * BackEndClient to check what was saved or returned. The calendar test renders CalendarImeron on
 * its own, hands it a list, and afterwards inspects that same list to see what the component
 * changed.
 */
using System.Globalization;
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias.ExtraFormes;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.YpologismosMisthodosias;

/// <summary>
/// The payroll runs: their list, a new run and a run's employees.
/// </summary>
public class YpologismosMisthodosiasTests
{
    [Fact]
    public async Task The_list_shows_the_stored_runs_and_a_new_run_is_saved_and_opened()
    {
        // The app runs in Greek (Program sets it); the list writes and reads back its year filter as a Greek date.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("el-GR");
        await using var ctx = await HrisContext.Start();
        var eidos = await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική Μισθοδοσία" });
        // The run is stored for the current year, so it falls inside the list's year filter; its
        // kind is linked through the Id of the pay kind stored just before it.
        await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Νοεμβρίου", Etos = DateTime.Now.Year, Minas = 11, EidosMisthodosiasId = eidos["Id"] });
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var list = ctx.RenderApp("/m/ypologismoi-misthodosias");
        list.WaitForAssertion(() => Assert.Contains("Μισθοδοσία Νοεμβρίου", list.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        // The row shows its kind of payroll by name.
        Assert.Contains("Τακτική Μισθοδοσία", list.Find("tbody").TextContent);

        var form = ctx.RenderApp("/m/ypologismoi-misthodosias/Create");
        form.WaitForAssertion(() => Assert.Contains("Συμπλήρωση Περιγραφής", form.Markup), TimeSpan.FromSeconds(30));
        await form.InvokeAsync(() => form.FindAll("button").First(b => b.TextContent == "Συμπλήρωση Περιγραφής").Click());
        // The description is filled in first because the form saves the text that the fill button
        // produces.
        await form.InvokeAsync(() => form.FindAll("button").First(b => b.TextContent.Trim() == "Αποθήκευση").Click());

        // Saving navigates to the new run's page, so the test waits until the URI ends in a
        // positive Id with no leading zero.
        form.WaitForAssertion(() => Assert.Matches(@"/m/ypologismoi-misthodosias/[1-9]\d*$", navigation.Uri), TimeSpan.FromSeconds(30));
        // The last element of GetAll is taken as the run that was just saved, the only other run
        // being the November one; its description must be the current month's name in Greek
        // followed by the current year, where 2022 serves only to build a date for that month.
        var stored = (JObject)JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/YpologismosMisthodosias/GetAll")).Last;
        // The description is filled in from the run's month and year.
        Assert.Equal($"Μισθοδοσία {new DateTime(2022, DateTime.Now.Month, 1):MMMM} {DateTime.Now.Year}", (string)stored["Perigrafi"]);
    }

    [Fact]
    public async Task A_run_lists_its_employees()
    {
        await using var ctx = await HrisContext.Start();
        var run = await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Οκτωβρίου", Etos = 2024, Minas = 10 });
        await ctx.Store("YpologismosMisthodosiasErgazomenos", new { YpologismosMisthodosiasId = (int)run["Id"], ErgazomenosId = 7, Afm = "123456789", KatastasiYpologismouErgazomenou = 1,
            Kodikos = "E007", Onoma = "Νίκος", Eponimo = "Παπαδόπουλος", OmadaYpologismouMisthodosias = "Διοίκηση" });
        // This employee belongs to a different run Id, so its AFM must not appear, which shows
        // that the page lists only the employees of the opened run.
        await ctx.Store("YpologismosMisthodosiasErgazomenos", new { YpologismosMisthodosiasId = (int)run["Id"] + 100, ErgazomenosId = 8, Afm = "987654321", KatastasiYpologismouErgazomenou = 1 });

        var app = ctx.RenderApp($"/m/ypologismoi-misthodosias/{run["Id"]}");

        app.WaitForAssertion(() => Assert.Contains("123456789", app.Markup), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("987654321", app.Markup);
        var row = app.FindAll("tbody tr").Single(r => r.TextContent.Contains("123456789")).Children.Select(c => c.TextContent.Trim()).ToList();
        // SkipWhile passes over the leading cells up to the code cell, and the next four cells
        // must then be the code, first name, surname and AFM in that order.
        Assert.Equal(new[] { "E007", "Νίκος", "Παπαδόπουλος", "123456789" }, row.SkipWhile(c => c != "E007").Take(4));
        Assert.Contains("Διοίκηση", row);
        // The description field is found through its label, and the input's value attribute must
        // hold the stored description.
        Assert.Equal("Μισθοδοσία Οκτωβρίου", app.FindAll("label").First(l => l.TextContent.StartsWith("Περιγραφή")).ParentElement.QuerySelector("input").GetAttribute("value"));
    }

    [Fact]
    public async Task A_run_lists_its_excluded_employees()
    {
        await using var ctx = await HrisContext.Start();
        var run = await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Μαΐου", Etos = 2025, Minas = 5 });
        await ctx.Store("ErgazomenosMisthodosiaForYpologismo", new { YpologismosMisthodosiasId = (int)run["Id"], ErgazomenosId = 3, Eponimo = "Παπαδόπουλος", Afm = "123456789", EidosErgazomenou = 1 });
        await ctx.Store("ErgazomenosMisthodosiaForYpologismo", new { YpologismosMisthodosiasId = (int)run["Id"] + 100, ErgazomenosId = 4, Eponimo = "Γεωργίου", Afm = "987654321", EidosErgazomenou = 1 });
        var app = ctx.RenderApp($"/m/ypologismoi-misthodosias/{run["Id"]}");

        // The tab link is clicked inside WaitForAssertion because it is not there until the run
        // page has loaded.
        app.WaitForAssertion(() => app.FindAll("a.nav-link").First(a => a.TextContent.Contains("Εξαιρούμενοι Εργαζόμενοι")).Click(), TimeSpan.FromSeconds(30));

        app.WaitForAssertion(() => Assert.Contains("123456789", app.Markup), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("987654321", app.Markup);
    }

    [Fact]
    public async Task The_org_chart_tree_the_screens_read_at_start_answers_a_tree()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Monada", new { Perigrafi = "Διοίκηση" });

        // The request asks for the tree of org chart 1 on today's date, formatted yyyy-MM-dd, and
        // the stored unit is expected as the first child node.
        var tree = JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/Organogramma/TreeMeErgazomenous/WithOrganogrammaId/1/{DateTime.Today:yyyy-MM-dd}/"));

        Assert.Equal("Διοίκηση", (string)tree["children"][0]["NodeData"]["Perigrafi"]);
    }

    [Fact]
    public async Task Cancelling_a_days_dialog_leaves_the_day_as_it_was()
    {
        await using var ctx = await HrisContext.Start();
        var day = new DateTime(2024, 5, 6);
        // The day starts with Lepta 90 and OlokliriImera false, the pair that must still hold
        // after the dialog is cancelled.
        var days = new List<SelectedDayDto> { new(day, 90, false) };
        var calendar = ctx.Render<CalendarImeron>(p => p
            .Add(c => c.SelectedDays, days)
            .Add(c => c.CalendarDate, day)
            .Add(c => c.CalendarModalMode, CalendarModalMode.Remove));

        // Clicking the cell whose inner text is "6" opens the dialog for 6 May.
        await calendar.InvokeAsync(() => calendar.FindAll("td.k-calendar-td > span").First(s => s.FirstElementChild.TextContent == "6").Click());
        // Flipping the switch changes the dialog's state before the cancel, so an unchanged day
        // proves that the cancel discarded the edit.
        await calendar.InvokeAsync(() => calendar.Find(".k-window input[role=switch]").Change(true));
        await calendar.InvokeAsync(() => calendar.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Ακύρωση").Click());

        // The list given as SelectedDays is checked after the cancel: it must still hold exactly
        // one day, with its minutes and whole-day flag unchanged.
        var kept = Assert.Single(days);
        Assert.Equal((90, false), (kept.Lepta, kept.OlokliriImera));
    }
}
