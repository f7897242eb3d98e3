/*
 * Covers the APD statements download and the bulk actions of payroll administration: assigning
 * APD, creating calculation parameters, adding payroll items, and assigning templates. It also
 * covers the employee merge search, driven through the SignalR service. Page tests share
 * PickEmployee and Choose, which work the employee dialog and the combo boxes the same way on
 * every page. Hub tests start the context with withHub and subscribe to the progress event before
 * starting the hub. They then await the first report through a TaskCompletionSource bounded by
 * Wait. Downloaded files are checked by decoding the bytes passed to the save-file JS call.
 */
using AngleSharp.Dom;
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.MergeErgazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.Tests.HrisApp;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.MisthodosiaDiaxeirisi;

/// <summary>
/// The APD statements and the payroll administration's bulk actions.
/// </summary>
public class MazikesEnergeiesTests
{
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task The_APD_statements_of_an_employee_are_downloaded_once_the_period_and_source_are_given()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Ιωάννου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var app = ctx.RenderApp("/m/VevaioseisApd");

        // Before the dates are set, the page reports missing fields. After both dates the employee
        // is still hidden; it appears only once the APD source checkbox is ticked.
        app.WaitForAssertion(() => Assert.Contains("Δεν έχουν συμπληρωθεί τα απαραίτητα πεδία", app.Markup), Wait);
        await app.InvokeAsync(() => app.FindAll("input[type=date]")[0].Change("2025-01-01"));
        await app.InvokeAsync(() => app.FindAll("input[type=date]")[1].Change("2025-12-31"));
        Assert.DoesNotContain("Ιωάννου", app.Markup);
        await app.InvokeAsync(() => app.FindAll("label").First(l => l.TextContent.Contains("Άντληση στοιχείων απο ΑΠΔ")).QuerySelector("input")!.Change(true));

        app.WaitForAssertion(() => Assert.Contains("Ιωάννου", app.Markup), Wait);
        // The download button is found by its icon class inside the table body.
        await app.InvokeAsync(() => app.FindAll("tbody button").First(b => b.InnerHtml.Contains("fa-file-download")).Click());

        app.WaitForAssertion(() => Assert.Single(ctx.JSInterop.Invocations, i => i.Identifier == "taldevelBlazor.saveAsFileFromByteArray"), Wait);
        // Read in the renderer's dispatcher, where the page may still be calling the browser.
        var file = JObject.FromObject((await app.InvokeAsync(() => ctx.JSInterop.Invocations.Single(i => i.Identifier == "taldevelBlazor.saveAsFileFromByteArray"))).Arguments[0]!);
        // The bytes are the UTF-8 JSON request the page built. It must name only the seeded
        // employee's Id and have the APD source flag set.
        var sent = JObject.Parse(System.Text.Encoding.UTF8.GetString(file["bytes"]!.ToObject<byte[]>()!));
        Assert.Equal(new[] { (int)ergazomenos["Id"]! }, sent["ErgazomenoiIds"]!.ToObject<int[]>());
        Assert.True((bool)sent["AntlisiStoicheioApoApd"]!);
    }

    /// <summary>
    /// Opens the employees list of the page's dialog, ticks the stored employee and completes the choice.
    /// </summary>
    internal static async Task PickEmployee(IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, string eponimo)
    {
        // The surname appearing in the dialog only shows that it has loaded. Find then ticks the
        // first row's checkbox, whichever employee that is.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click());
        app.WaitForAssertion(() => Assert.Contains(eponimo, app.Find(".k-window").TextContent), Wait);
        await app.InvokeAsync(() => app.Find(".k-window tbody tr input[type=checkbox]").Change(true));
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());
    }

    [Fact]
    public async Task The_merge_search_reports_the_stored_employees()
    {
        // withHub is set so the context provides the SignalR service. The handler is attached
        // before the hub starts, and TrySetResult keeps only the first report.
        await using var ctx = await HrisContext.Start(withHub: true);
        await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος" });
        await ctx.Store("Ergazomenos", new { Eponimo = "Κωνσταντίνου", Onoma = "Μαρία" });
        var hub = ctx.Services.GetRequiredService<MisthodosiaSignalrService>();
        var ended = new TaskCompletionSource<MergeErgazomenoiProgressDto>();
        hub.OnGetMergeErgazomenousProgressed += (_, e) => ended.TrySetResult(e);
        await hub.InitHubAsync();

        await hub.StartGetMergeErgazomenousAsync(new MergeErgazomenousRequest { TroposLeitourgias = TroposLeitourgias.Tautotites });

        // WaitAsync bounds the wait. The first report must already be complete and list both
        // employees in the order they were stored.
        var progress = await ended.Task.WaitAsync(Wait);
        Assert.True(progress.YpologismosCompleted);
        Assert.Equal(new[] { "Παπαδόπουλος", "Κωνσταντίνου" }, progress.Ergazomenoi.Select(e => e.KiriaKartelaErgazomenou.Eponimo));
    }

    [Fact]
    public async Task The_merge_list_shows_an_active_employees_status()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", KatastasiErgazomenou = 1 });
        var hub = ctx.Services.GetRequiredService<MisthodosiaSignalrService>();
        var ended = new TaskCompletionSource<MergeErgazomenoiProgressDto>();
        hub.OnGetMergeErgazomenousProgressed += (_, e) => ended.TrySetResult(e);
        await hub.InitHubAsync();
        await hub.StartGetMergeErgazomenousAsync(new MergeErgazomenousRequest { TroposLeitourgias = TroposLeitourgias.Tautotites });
        // Single requires the search to return exactly one group, which is then rendered on its
        // own.
        var group = (await ended.Task.WaitAsync(Wait)).Ergazomenoi.Single();

        var list = ctx.Render<MergeErgazomenos>(p => p.Add(c => c.Model, group));

        Assert.Contains(list.FindAll("td"), td => td.TextContent.Trim() == "Ενεργός");
    }

    [Fact]
    public async Task The_bulk_APD_assignment_sends_the_employees_chosen_and_reports_how_many_it_reached()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Ιωάννου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var app = ctx.RenderApp("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiAnathesiApd");
        app.WaitForAssertion(() => app.FindAll("a").First(a => a.TextContent.Contains("Απο Παραμέτρους")).Click(), Wait);
        // The execute button must not exist until an employee is picked.
        Assert.DoesNotContain("ΕΚΤΕΛΕΣΗ ΑΝΑΘΕΣΗΣ", app.Markup);

        await PickEmployee(app, "Ιωάννου");

        app.WaitForAssertion(() => Assert.Contains("ΕΚΤΕΛΕΣΗ ΑΝΑΘΕΣΗΣ", app.Markup), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΕΚΤΕΛΕΣΗ ΑΝΑΘΕΣΗΣ")).Click());
        // The confirmation may render as a dialog or as a window, so both are searched.
        app.WaitForAssertion(() => app.FindAll(".k-dialog button, .k-window button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);
        // The message must count one employee reached.
        app.WaitForAssertion(() => Assert.Contains("ολοκληρώθηκε σε 1 εργαζομένους", app.Markup), Wait);
    }

    [Fact]
    public async Task The_calculation_parameters_take_the_employees_chosen_and_leave_none_when_all_are_removed()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Ιωάννου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Νικολάου", Onoma = "Πέτρος", KatastasiErgazomenou = 1 });
        var app = ctx.RenderApp("/Diaxeirisi/MazikesEnergeiesMisthodosia/DimiourgiaParametronYpologismouMisthodosias");
        app.WaitForAssertion(() => Assert.Contains("Προσθήκη Εργαζομένων", app.Markup), Wait);

        await PickEmployee(app, "Ιωάννου");

        app.WaitForAssertion(() => Assert.Contains("Οι Εργαζόμενοι προστέθηκαν.", app.Markup), Wait);
        Assert.Contains("Ιωάννου", app.FindAll(".k-grid").First().TextContent);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Αφαίρεση Όλων των Εργαζομένων")).Click());
        app.WaitForAssertion(() => Assert.DoesNotContain("Ιωάννου", app.FindAll(".k-grid").First().TextContent), Wait);
        // After removing all employees, the remove-all button disappears too, so it shows only
        // while the list has employees.
        Assert.DoesNotContain("Αφαίρεση Όλων των Εργαζομένων", app.Markup);

        // Choosing all the employees listed adds them as well.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click());
        // The select-all-and-close button adds every listed employee, including the one that was
        // never ticked.
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Επιλογή Όλων και Κλείσιμο")).Click(), Wait);
        app.WaitForAssertion(() => Assert.Contains("Νικολάου", app.FindAll(".k-grid").First().TextContent), Wait);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task The_bulk_item_addition_clears_the_employees_it_reached_and_keeps_those_with_errors(bool withError)
    {
        // Without a stored error, the addition succeeds and the employee list is emptied. With an
        // error stored first at the bulk addition path for this employee, the page reports one
        // error and keeps the employee.
        await using var ctx = await HrisContext.Start();
        var eidos = await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική μισθοδοσία" });
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Ιωάννου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        // The item is tied to the stored contract kind through its Id.
        await ctx.Store("EidosSymvasisStoicheiaMisthodosias", new { EidosSymvasisId = (int)eidos["Id"]!, Onoma = "Βασικός μισθός", TyposOmadasStoicheiouMisthodosias = 1 });
        if (withError)
            await ctx.Store("MazikesEnergeiesMisthodosias/MazikiProsthikiStoichion", new { ErgazomenosId = (int)ergazomenos["Id"]!, ErrorMessage = "Δεν βρέθηκε σύμβαση" });
        var app = ctx.RenderApp("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiProsthikiStixionMisthodosias");

        Choose(app, "Είδος Σύμβασης", "Αορίστου χρόνου");
        Choose(app, "Είδος Μισθοδοσίας", "Τακτική μισθοδοσία");
        await PickEmployee(app, "Ιωάννου");
        app.WaitForAssertion(() => Assert.Contains("Αφαίρεση Όλων των Εργαζομένων", app.Markup), Wait);
        await app.InvokeAsync(() => app.FindAll("a").First(a => a.TextContent.Contains("Στοιχεία μισθοδοσίας")).Click());
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Επιλογή στοιχείων")).Click());
        // The item window is the last one drawn, and its first row is ticked.
        app.WaitForAssertion(() => app.FindAll(".k-window").Last().QuerySelector("tbody tr input[type=checkbox]")!.Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window").Last().QuerySelectorAll("button").First(b => b.TextContent.Contains("Εισαγωγή")).Click());
        // Waiting for the execute button to lose disabled shows the page accepted the kind, the
        // employee and the item.
        app.WaitForAssertion(() => Assert.False(app.FindAll("button").First(b => b.TextContent.Contains("Εκτέλεση μαζικής προσθήκης")).HasAttribute("disabled")), Wait);

        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Εκτέλεση μαζικής προσθήκης")).Click());

        app.WaitForAssertion(() => Assert.Contains(withError ? "1 Σφάλματα" : "Η ενέργεια ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // Back on the employee tab, the remove-all button shows whether any employee is still
        // listed; it should be there only in the error case.
        await app.InvokeAsync(() => app.FindAll("a").First(a => a.TextContent.Contains("Επιλογή Εργαζομένων")).Click());
        Assert.Equal(withError, app.Markup.Contains("Αφαίρεση Όλων των Εργαζομένων"));
    }

    /// <summary>
    /// Picks the item of the combo box that follows the label.
    /// </summary>
    private static void Choose(IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, string label, string text)
    {
        // The label is matched by its trimmed start, so extra text after it still matches, and the
        // item is matched by substring. Focusing the input opens the list and a mouse down picks
        // the item, each step retried until it renders.
        IElement Combo() => app.FindAll("label").First(l => l.TextContent.Trim().StartsWith(label)).ParentElement!.QuerySelector(".k-combobox")!;
        app.WaitForAssertion(() => Combo().QuerySelector("input")!.Focus(), Wait);
        app.WaitForAssertion(() => Combo().QuerySelectorAll("li").First(li => li.TextContent.Contains(text)).MouseDown(), Wait);
    }

    [Fact]
    public async Task The_template_assignment_fetches_employees_only_once_kind_contract_and_template_are_chosen()
    {
        await using var ctx = await HrisContext.Start();
        // The kinds and templates of payroll as their screens save them.
        await ctx.Store("EidosMisthodosias", new { KodikosEmfanisis = "01", Perigrafi = "Τακτική μισθοδοσία" });
        await ctx.Store("ProtypoMisthodosias", new { KodikosTaldevel = "Π1", Perigrafi = "Πρότυπο τακτικών" });
        await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        var app = ctx.RenderApp("/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiProtyponMisthodosias");

        // Choosing the kind reveals the excluded-items field.
        Choose(app, "Είδος Μισθοδοσίας", "Τακτική μισθοδοσία");
        app.WaitForAssertion(() => Assert.Contains("Στοιχεία Μισθοδοσίας που εξαιρούνται", app.Markup), Wait);
        Choose(app, "Είδος Σύμβασης", "Αορίστου χρόνου");
        // With the contract kind chosen, the fetch control is still absent; it appears only once
        // the template is chosen as well.
        Assert.DoesNotContain("Άντληση Εργαζομένων", app.Markup);
        Choose(app, "Πρότυπο Μισθοδοσίας", "Πρότυπο τακτικών");

        app.WaitForAssertion(() => Assert.Contains("Άντληση Εργαζομένων", app.Markup), Wait);
    }
}
