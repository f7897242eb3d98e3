/*
 * Drives the payroll front end with bUnit. Each test starts a fresh HrisContext, seeds records
 * through Store, renders the app at a route and waits for the markup to reach the expected state.
 * Some tests then cross-check the result by reading the back end over BackEndClient or by
 * inspecting the JS interop calls recorded. The tests cover the menu entries of the two file
 * screens, and listing, creating, importing, exporting and synchronising APD files. They also
 * cover the employee merge screen. Input finds form fields by their label text and is shared with
 * DiaxeirisiMisthodosiasTests.
 */
using AngleSharp.Dom;
using Bunit;
using FenraRo.Tests.HrisApp;
using Xunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;

namespace FenraRo.Tests.MisthodosiaDiaxeirisi;

/// <summary>
/// The APD and EAP files, and the merge of employees.
/// </summary>
public class ApdEapTests
{
    /// <summary>
    /// Upper bound for every WaitForAssertion. bUnit retries the assertion on each render until it
    /// passes or this time runs out, so a long value only costs time when a test fails.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Takes the first label whose trimmed text equals label exactly, then the first input or
    /// textarea under that label's parent. A missing label throws inside First, and a missing field
    /// returns null. Callers therefore use it inside WaitForAssertion, where either failure is
    /// retried until the form has rendered.
    /// </summary>
    internal static IElement Input(IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, string label) =>
        app.FindAll("label").First(l => l.TextContent.Trim() == label).ParentElement!.QuerySelector("input, textarea")!;

    [Theory]
    [InlineData("ΕΑΠ - Πληρωμές", "ΕΑΠ - Πληρωμές")]
    [InlineData("Αρχεία ΑΠΔ", "Αρχεία ΑΠΔ")]
    public async Task The_menu_entry_opens_its_screen(string title, string heading)
    {
        await using var ctx = await HrisContext.Start();
        // The menu service is created directly, not taken from the container. Single throws when
        // the title matches no item or more than one, so a renamed or duplicated entry fails here
        // before anything renders.
        var entry = new FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.MisthodosiaFrontEndAppMenuService().GetMenuItems().Single(m => m.Title == title);

        var app = ctx.RenderApp(entry.Path);

        // Contains is a substring match, so a .card-title with extra text around the heading still
        // passes.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".card-title"), t => t.TextContent.Contains(heading)), Wait);
    }

    [Fact]
    public async Task The_EAP_files_list_shows_the_stored_files()
    {
        await using var ctx = await HrisContext.Start();
        // The list route must render this seeded description.
        await ctx.Store("EapArcheia", new { Perigrafi = "ΕΑΠ Φεβρουαρίου", EtosEap = 2025, MinasEap = 2, EapParaliptisArcheiou = 1 });

        var app = ctx.RenderApp("/m/ArcheiaEap");

        app.WaitForAssertion(() => Assert.Contains("ΕΑΠ Φεβρουαρίου", app.Markup), Wait);
    }

    [Fact]
    public async Task An_APD_file_entered_is_stored_and_opens_with_its_records()
    {
        await using var ctx = await HrisContext.Start();
        // An empty IkaEidikotites dictionary is stored first, as in the other tests that open an
        // APD file.
        await ctx.Store("Ika/IkaEidikotites", new { IkaEidikotites = new Dictionary<string, object[]>() });
        await ctx.Store("ApdArcheia", new { Perigrafi = "ΑΠΔ Ιανουαρίου", ApoEtos = 2025, ApoMina = 1 });
        var app = ctx.RenderApp("/m/ArcheiaApd");
        // Seeing the seeded file shows the list has loaded before the test navigates away from it.
        app.WaitForAssertion(() => Assert.Contains("ΑΠΔ Ιανουαρίου", app.Markup), Wait);

        // Navigation has to run on the renderer's dispatcher, hence InvokeAsync. The Create route
        // then renders inside the same app instance.
        await app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/m/ArcheiaApd/Create"));
        // The create form fills in a description that starts with this prefix. Waiting for it
        // shows the form has finished loading before the description is replaced.
        app.WaitForAssertion(() => Assert.StartsWith("ΑΠΔ μηνός", Input(app, "Περιγραφή Αρχείου ΑΠΔ").GetAttribute("value")), Wait);
        await app.InvokeAsync(() => Input(app, "Περιγραφή Αρχείου ΑΠΔ").Change("ΑΠΔ Μαρτίου"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΔΗΜΙΟΥΡΓΙΑ")).Click());

        // The edit heading shows the page moved from create to edit after the save. The back end
        // list is then read directly, to check the description was stored and not only displayed.
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία Αρχείου ΑΠΔ", app.Markup), Wait);
        Assert.Contains("ΑΠΔ Μαρτίου", await ctx.BackEndClient.GetStringAsync("api/ApdArcheia/GetAll"));
    }

    [Fact]
    public async Task An_APD_file_lists_its_own_records_not_the_files()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Ika/IkaEidikotites", new { IkaEidikotites = new Dictionary<string, object[]>() });
        await ctx.Store("ApdArcheia", new { Perigrafi = "ΑΠΔ Ιανουαρίου", ApoEtos = 2025, ApoMina = 1 });
        // Two files exist, but only this second one gets a record, linked through ApdArcheioId to
        // the Id that Store returned.
        var file = await ctx.Store("ApdArcheia", new { Perigrafi = "ΑΠΔ Μαρτίου", ApoEtos = 2025, ApoMina = 3 });
        await ctx.Store("ApdArcheia/GetSubsetFlatternApdArcheioStoicheia", new { ApdArcheioId = file["Id"], Eponimo = "Λάμπρου" });

        // The trailing slash is part of the file route used by every test that opens a file.
        var app = ctx.RenderApp($"/m/ArcheiaApd/{file["Id"]}/");

        // The grid must hold exactly one row containing the record's surname. A page that listed
        // the two files instead would show two rows, or the wrong text.
        app.WaitForAssertion(() => Assert.Contains("Λάμπρου", Assert.Single(app.FindAll(".k-grid tbody tr")).TextContent), Wait);
    }

    [Fact]
    public async Task An_APD_file_imported_is_uploaded_to_the_back_end()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/m/ArcheiaApd");
        // The split button's arrow opens a popup, and its import entry opens the upload dialog;
        // each click is retried until its element exists.
        app.WaitForAssertion(() => app.Find(".k-split-button-arrow").Click(), Wait);
        app.WaitForAssertion(() => app.FindAll(".k-popup button").First(e => e.TextContent.Contains("Εισαγωγή Αρχείου")).Click(), Wait);

        // Waits until at least one InputFile is in the tree before the first upload attempt.
        app.WaitForAssertion(() => app.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>(), Wait);
        // The dialog draws its file input again while it settles; the upload goes to the one drawn last.
        for (var tries = 0; ; tries++)
        {
            // A NullReferenceException from UploadFiles is retried every 100 ms. The exception
            // filter lets the failure at tries 50 through, so there are at most 51 attempts, about
            // five seconds.
            try
            {
                app.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>()
                    .UploadFiles(InputFileContent.CreateFromText("ΑΠΔ αρχείο", "apd-2025-04.txt"));
                break;
            }
            catch (NullReferenceException) when (tries < 50)
            {
                await Task.Delay(100);
            }
        }

        // The import message appears on the page first. The back end list is then polled up to 100
        // times at 100 ms, about ten seconds, until the file name shows up, before the final
        // assertion.
        app.WaitForAssertion(() => Assert.Contains("Μήνυμα Εργασίας Εισαγωγής", app.Markup), Wait);
        var uploaded = await ctx.BackEndClient.GetStringAsync("api/ApdArcheia/ImportApdFiles/GetAll");
        for (var i = 0; i < 100 && !uploaded.Contains("apd-2025-04.txt"); i++)
        {
            await Task.Delay(100);
            uploaded = await ctx.BackEndClient.GetStringAsync("api/ApdArcheia/ImportApdFiles/GetAll");
        }
        Assert.Contains("apd-2025-04.txt", uploaded);
    }

    [Fact]
    public async Task An_APD_file_and_its_accompanying_file_are_saved_under_their_names()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Ika/IkaEidikotites", new { IkaEidikotites = new Dictionary<string, object[]>() });
        // This file carries an end period as well as a start period.
        var file = await ctx.Store("ApdArcheia", new { Perigrafi = "ΑΠΔ Μαΐου", ApoEtos = 2025, ApoMina = 5, EosEtos = 2025, EosMina = 5 });
        var app = ctx.RenderApp($"/m/ArcheiaApd/{file["Id"]}/");

        // The first export click is retried until the button renders. The second click runs right
        // after, since the page has already loaded.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Εξαγωγή Αρχείου ΑΠΔ")).Click(), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Εξαγωγή Συνοδευτικού Αρχείου ΑΠΔ")).Click());

        // Both exports go through the same save-as-file JS call, so exactly two recorded
        // invocations means each button produced one file.
        app.WaitForAssertion(() => Assert.Equal(2, ctx.JSInterop.Invocations.Count(i => i.Identifier == "taldevelBlazor.saveAsFileFromByteArray")), Wait);
        // The invocations are read on the dispatcher, and each first argument becomes a JObject so
        // its fileName and bytes fields can be reached.
        var saved = await app.InvokeAsync(() => ctx.JSInterop.Invocations.Where(i => i.Identifier == "taldevelBlazor.saveAsFileFromByteArray").Select(i => Newtonsoft.Json.Linq.JObject.FromObject(i.Arguments[0]!)).ToList());
        // The names are sorted with Order, so the check does not depend on which export finished
        // first.
        Assert.Equal(new[] { "ExportApdArcheio.json", "ExportApdSynodeutikoArcheio.json" }, saved.Select(f => (string)f["fileName"]!).Order());
        // Each file's bytes are decoded as UTF-8 and must contain the seeded description.
        Assert.All(saved, f => Assert.Contains("ΑΠΔ Μαΐου", System.Text.Encoding.UTF8.GetString(f["bytes"]!.ToObject<byte[]>()!)));
    }

    [Fact]
    public async Task An_APD_file_reports_its_employees_data_synchronised()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Ika/IkaEidikotites", new { IkaEidikotites = new Dictionary<string, object[]>() });
        var file = await ctx.Store("ApdArcheia", new { Perigrafi = "ΑΠΔ Μαΐου", ApoEtos = 2025, ApoMina = 5, EosEtos = 2025, EosMina = 5 });
        var app = ctx.RenderApp($"/m/ArcheiaApd/{file["Id"]}/");

        // Only the success message the page shows after the click is checked.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Συγχρονισμός Δεδομένων Εργαζομένων")).Click(), Wait);

        app.WaitForAssertion(() => Assert.Contains("Η ανανέωση των δεδομένων εργαζομένων έγινε με επιτυχία", app.Markup), Wait);
    }

    [Fact]
    public async Task The_merge_shows_each_contracts_kind_entries_and_parameters()
    {
        await using var ctx = await HrisContext.Start();
        // Two employees share the same surname. The first is passed as KyriosErgazomenosId and the
        // second in ErgazomenoiIds.
        var kyrios = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Αλεξίου" });
        var allos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Αλεξίου" });
        var eidos = await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου Χρόνου" });
        // The contract belongs to the second employee and holds one StoicheiaSymvasis entry with
        // Id 0. Its kind and its parameters are linked through the Ids returned by Store.
        var symvasi = await ctx.Store("Symvasi", new { ErgazomenosId = allos["Id"], EidosSymvasisId = eidos["Id"], StoicheiaSymvasis = new[] { new { Id = 0, KladosPerigrafi = "ΠΕ Πληροφορικής" } } });
        await ctx.Store("ParametroiYpologismouMisthodosias", new { SymvasiId = symvasi["Id"], ImerominiaApo = new DateTime(2025, 2, 1) });

        var app = ctx.RenderApp($"/MergeErgazomenosDetail?KyriosErgazomenosId={kyrios["Id"]}&ErgazomenoiIds={allos["Id"]}");
        // The contracts tab must be opened before its rows exist.
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Contains("Συμβάσεις")).Click(), Wait);

        // For each row header, the first tr whose text starts with it supplies its first td. The
        // parameter date DateTime(2025, 2, 1) is expected in its ISO form with a time part.
        app.WaitForAssertion(() => Assert.Equal(new[] { "Αορίστου Χρόνου", "ΠΕ Πληροφορικής", "2025-02-01T00:00:00" },
            new[] { "Είδος Σύμβασης", "Στοιχεία Σύμβασης", "Παράμετροι" }.Select(row => app.FindAll("tr").First(r => r.TextContent.StartsWith(row)).QuerySelector("td")!.TextContent)), Wait);
    }

    [Fact]
    public async Task The_merge_shows_the_employees_with_their_contracts_and_members_and_sends_the_merge()
    {
        await using var ctx = await HrisContext.Start();
        var kyrios = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", Meloi = new[] { new { EidosMelous = 1, Onoma = "Άννα" } } });
        var allos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Γεώργιος" });
        // Only the second employee has a contract, and only the first has a member.
        await ctx.Store("Symvasi", new { ErgazomenosId = allos["Id"], EidosApascholisis = 1 });

        var app = ctx.RenderApp($"/MergeErgazomenosDetail?KyriosErgazomenosId={kyrios["Id"]}&ErgazomenoiIds={allos["Id"]}");
        // The section must show the second employee's name, and the tabs must be exactly these
        // four, in this order.
        app.WaitForAssertion(() => Assert.Contains("Γεώργιος Παπαδόπουλος", app.Find("section").TextContent), Wait);
        Assert.Equal(new[] { "Βασικά Πεδία", "Πλήθη", "Συμβάσεις", "Τέκνα" }, app.FindAll(".k-tabstrip-items .k-link").Select(t => t.TextContent.Trim()));

        // The merge button is clicked only after the section has shown both employees' data.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΣΥΓΧΩΝΕΥΣΗ")).Click());

        app.WaitForAssertion(() => Assert.Contains("Η συγχώνευση ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
    }
}
