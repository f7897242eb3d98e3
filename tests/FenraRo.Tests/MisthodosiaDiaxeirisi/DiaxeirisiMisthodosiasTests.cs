/*
 * Drives the payroll administration screens of the HRIS app end to end. Each test starts a
 * signed-in HrisContext with its test back end, stores records through that back end's Create
 * routes, renders the app at a route and acts on the rendered markup. Results are checked on the
 * page or read back from the back end's GetAll routes, so a save passes only once it has reached
 * the back end. Every lookup and click that depends on asynchronous loading runs inside
 * WaitForAssertion, which retries it until it stops throwing or the shared wait ends. Two tests
 * render a single search component directly and watch its change callback.
 */
using AngleSharp.Dom;
using Bunit;
using FenraRo.Tests.HrisApp;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.MisthodosiaDiaxeirisi;

/// <summary>
/// The payroll administration screens: each list shows what is stored, each form saves what is
/// entered.
/// </summary>
public class DiaxeirisiMisthodosiasTests
{
    /// <summary>
    /// Upper bound for every retried lookup, since the screens load their data from the back end
    /// over several renders.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Each row gives four things: the controller whose Create route stores the item, the item as
    /// JSON, the route of the screen that should show it, and a text expected in the markup. For
    /// the tax scale and tax deduction rows, that text is the year label (Έτος) followed by Etos.
    /// The employer KAD row is looked for on the page of employer 1, the ErgodotisId it is stored
    /// with.
    /// </summary>
    [Theory]
    [InlineData("EapForeaKratisis", """{"KodikosForea":"101","Perigrafi":"ΕΦΚΑ Μισθωτών"}""", "/Diaxeirisi/EapForeasKratiseon", "ΕΦΚΑ Μισθωτών")]
    [InlineData("ForosKatigoria", """{"Onoma":"Συνταξιούχοι","Nomologia":"Ν.4172/2013"}""", "/Diaxeirisi/KatigoriaForou", "Ν.4172/2013")]
    [InlineData("OmadaYpologismouMisthodosias", """{"Onoma":"Μόνιμοι","KodikosOikonomikis":"61.00","Energo":true}""", "/Diaxeirisi/OmadaYpologismouMisthodosias", "Μόνιμοι")]
    [InlineData("StoicheioMisthodosiasProtypo", """{"AAEmfanisis":"01","Onoma":"Βασικός Μισθός","TyposOmadasStoicheiouMisthodosias":1}""", "/Diaxeirisi/StoicheioMisthodosiasProtypo", "Βασικός Μισθός")]
    [InlineData("ApdProtypo", """{"Perigrafi":"Πρότυπο ΑΠΔ μισθωτών","IkaKadKodikos":"8411","AforaAsfalismenous":1}""", "/Diaxeirisi/Protypa-apd", "Πρότυπο ΑΠΔ μισθωτών")]
    [InlineData("EidosSymvasisMisthodosia", """{"Perigrafi":"Αορίστου χρόνου","ImeresErgasias":25}""", "/Diaxeirisi/EidosSymvasisMisthodosia", "Αορίστου χρόνου")]
    [InlineData("StoicheioMisthodosiasEktyposi", """{"Perigrafi":"Επίδομα θέσης"}""", "/Diaxeirisi/StoicheioMisthodosiasEktyposi", "Επίδομα θέσης")]
    [InlineData("TyposYpologismou", """{"Onoma":"ΠΟΣΟΣΤΟ","Perigrafi":"Ποσοστό επί βασικού"}""", "/Diaxeirisi/TyposYpologismou", "Ποσοστό επί βασικού")]
    [InlineData("StoicheioMisthodosiasOmada", """{"Onoma":"Επιδόματα","Sintomografia":"ΕΠΙΔ"}""", "/Diaxeirisi/StoicheioMisthodosiasOmada", "ΕΠΙΔ")]
    [InlineData("ProtypoEidikisFormasAnalysis", """{"StoicheioMisthodosiasProtypoPerigrafi":"Υπερωρία νυχτερινή","EidikiFormaYpologismou":1}""", "/Diaxeirisi/ProtypoEidikisFormasAnalysis", "Υπερωρία νυχτερινή")]
    [InlineData("ErgodotisKad", """{"ErgodotisId":1,"IkaKadKodikos":"8411","IkaKadPerigrafi":"Γενικές δημόσιες υπηρεσίες"}""", "/m/Diaxeirisi/Ergodotis/1", "Γενικές δημόσιες υπηρεσίες")]
    [InlineData("ForosKlimaka", """{"Etos":2025,"PosoApo":0,"PosoEos":10000,"Pososto":9}""", "/Diaxeirisi/KlimakesForon", "Έτος 2025")]
    [InlineData("ForosEkptosi", """{"Etos":2024,"Poso":777}""", "/Diaxeirisi/EkptoseisForon", "Έτος 2024")]
    public async Task The_list_shows_what_is_stored(string controller, string item, string route, string shown)
    {
        await using var ctx = await HrisContext.Start();
        // The item is stored before the app renders, so the list finds it on its first load.
        await ctx.Store(controller, JObject.Parse(item));

        var app = ctx.RenderApp(route);

        // Searches the whole markup, so the text may appear anywhere on the page.
        app.WaitForAssertion(() => Assert.Contains(shown, app.Markup), Wait);
    }

    [Fact]
    public async Task An_APD_template_deleted_from_its_list_leaves_it()
    {
        await using var ctx = await HrisContext.Start();
        // Two templates are stored so the test can show that only the chosen one is removed.
        await ctx.Store("ApdProtypo", new { Perigrafi = "Πρότυπο μισθωτών", AforaAsfalismenous = 1 });
        await ctx.Store("ApdProtypo", new { Perigrafi = "Πρότυπο μαθητευομένων", AforaAsfalismenous = 1 });
        var app = ctx.RenderApp("/Diaxeirisi/Protypa-apd");

        // The click runs inside the retried assertion: First throws until the row with the chosen
        // text exists, and a missing delete button gives a null that throws on Click.
        app.WaitForAssertion(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains("μαθητευομένων")).QuerySelector("button.btn-outline-danger")!.Click(), Wait);
        // Confirms the dialog that the delete opens by pressing Ναι (yes).
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);

        app.WaitForAssertion(() => Assert.DoesNotContain("Πρότυπο μαθητευομένων", app.Markup), Wait);
        // Checked without waiting, because the list has already re-rendered without the deleted
        // template.
        Assert.Contains("Πρότυπο μισθωτών", app.Markup);
    }

    [Fact]
    public async Task An_APD_template_row_saved_again_is_updated_not_added_twice()
    {
        await using var ctx = await HrisContext.Start();
        var protypo = await ctx.Store("ApdProtypo", new { Perigrafi = "Πρότυπο μισθωτών", AforaAsfalismenous = 1 });
        // Opens the page of the stored template by its new Id.
        var app = ctx.RenderApp($"/Diaxeirisi/Protypa-apd/{protypo["Id"]}");
        // Προσθήκη (add) opens a window for a new row of the template.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη")).Click(), Wait);

        // The first save of the new row must report that a record was created.
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Αποθήκευση")).Click(), Wait);
        app.WaitForAssertion(() => Assert.Contains("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // Saving the same window a second time must report an edit, not a second creation. This
        // shows the row kept the Id it received on creation.
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Αποθήκευση")).Click(), Wait);

        app.WaitForAssertion(() => Assert.Contains("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
    }

    [Fact]
    public async Task A_KAD_deleted_from_the_employer_page_leaves_its_list()
    {
        await using var ctx = await HrisContext.Start();
        // Both KAD rows are stored under this employer's Id, and the page is opened at that Id.
        var ergodotis = await ctx.Store("Ergodotis", new { Perigrafi = "Δήμος Α" });
        await ctx.Store("ErgodotisKad", new { ErgodotisId = ergodotis["Id"], IkaKadKodikos = "8411", IkaKadPerigrafi = "Γενικές δημόσιες υπηρεσίες" });
        await ctx.Store("ErgodotisKad", new { ErgodotisId = ergodotis["Id"], IkaKadKodikos = "8412", IkaKadPerigrafi = "Ρύθμιση υγείας" });
        var app = ctx.RenderApp($"/m/Diaxeirisi/Ergodotis/{ergodotis["Id"]}");

        // Single requires exactly one row with the text. The last button in that row is the one
        // pressed to delete it, and the confirm dialog follows.
        app.WaitForAssertion(() => app.FindAll("tr").Single(r => r.TextContent.Contains("Ρύθμιση υγείας")).QuerySelectorAll("button").Last().Click(), Wait);
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);

        app.WaitForAssertion(() => Assert.DoesNotContain("Ρύθμιση υγείας", app.Markup), Wait);
        // The other KAD of the same employer must still be listed.
        Assert.Contains("Γενικές δημόσιες υπηρεσίες", app.Markup);
    }

    [Fact]
    public async Task The_payroll_utilities_open_at_the_address_the_administration_menu_gives()
    {
        await using var ctx = await HrisContext.Start();

        // The lower-case address is the one the administration menu links to; Blazor route
        // matching ignores case.
        var app = ctx.RenderApp("/diaxeirisi/UtilitiesMisthodosia");

        // The utilities page heading (Λειτουργίες Μισθοδοσίας) shows that the address resolved to
        // that page.
        app.WaitForAssertion(() => Assert.Contains("Λειτουργίες Μισθοδοσίας", app.Markup), Wait);
    }

    [Fact]
    public async Task The_contract_kinds_entry_of_the_administration_page_opens_the_payroll_contract_kinds()
    {
        await using var ctx = await HrisContext.Start();
        // A stored contract kind gives the linked page something recognizable to show.
        await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        var page = ctx.RenderApp("/Diaxeirisi/DiaxeirisiPeriferiakonMisthodosia");
        string href = null;
        // Reads the link's href instead of clicking it, so the test follows the exact address the
        // administration page gives. The capture repeats until the link has rendered.
        page.WaitForAssertion(() => href = page.FindAll("a").First(a => a.TextContent.Trim() == "Είδη Σύμβασης").GetAttribute("href"), Wait);

        // Renders the app afresh at that address; the stored contract kind must appear there.
        var app = ctx.RenderApp(href);

        app.WaitForAssertion(() => Assert.Contains("Αορίστου χρόνου", app.Markup), Wait);
    }

    [Fact]
    public async Task The_EAP_fund_form_creates_the_fund_entered()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/Diaxeirisi/EapForeasKratiseon");
        // Single requires exactly one create button (Δημιουργία) in the card header.
        app.WaitForAssertion(() => app.FindAll(".card-header button").Single(b => b.TextContent.Contains("Δημιουργία")).Click(), Wait);

        // The form window must show three inputs before typing starts; the first two are filled as
        // code and description.
        app.WaitForAssertion(() => Assert.Equal(3, app.FindAll(".k-window input").Count), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window input")[0].Change("202"));
        await app.InvokeAsync(() => app.FindAll(".k-window input")[1].Change("ΤΣΜΕΔΕ"));
        await app.InvokeAsync(() => app.FindAll(".k-window button").Single(b => b.TextContent.Contains("Δημιουργία")).Click());

        // After creation, the window offers Αποθήκευση (save) instead of create, which means it is
        // now editing the stored fund.
        app.WaitForAssertion(() => Assert.Contains("Αποθήκευση", app.Find(".k-window").TextContent), Wait);
        var held = await ctx.BackEndClient.GetStringAsync("api/EapForeaKratisis/GetAll");
        // The code must be held as the JSON string "202", not as a number.
        Assert.Contains("\"KodikosForea\":\"202\"", held);
        Assert.Contains("ΤΣΜΕΔΕ", held);
    }

    [Fact]
    public async Task A_new_payroll_template_is_stored_and_opens_for_editing()
    {
        await using var ctx = await HrisContext.Start();
        // Id 0 in the route opens the template form for a new template.
        var app = ctx.RenderApp("/Diaxeirisi/ProtypaMisthodosias/0");
        app.WaitForAssertion(() => Assert.NotNull(ApdEapTests.Input(app, "Περιγραφή")), Wait);
        await app.InvokeAsync(() => ApdEapTests.Input(app, "Περιγραφή").Change("Πρότυπο ωρομισθίων"));

        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Δημιουργία")).Click());

        // Once the template is stored, the heading switches to editing the template; the back end
        // must then hold the entered description.
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία Πρότυπου Μισθοδοσίας", app.Markup), Wait);
        Assert.Contains("Πρότυπο ωρομισθίων", await ctx.BackEndClient.GetStringAsync("api/ProtypoMisthodosias/GetAll"));
    }

    [Fact]
    public async Task A_payroll_item_history_row_saves_the_APD_category_and_EAP_code_picked()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("StoicheioMisthodosiasProtypo", new { AAEmfanisis = "01", Onoma = "Βασικός Μισθός", TyposOmadasStoicheiouMisthodosias = 1 });
        // The stored code's Id is what the history row must reference at the end.
        var code = await ctx.Store("EapKodikosApodoxon", new { Perigrafi = "01 Τακτικές αποδοχές" });
        var app = ctx.RenderApp("/Diaxeirisi/StoicheioMisthodosiasProtypo");
        // The row's primary outline button opens the item's window, where Προσθήκη (add) starts a
        // history row.
        app.WaitForAssertion(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains("Βασικός Μισθός")).QuerySelector("button.btn-outline-primary")!.Click(), Wait);
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Προσθήκη")).Click(), Wait);
        void Pick(string label, string text)
        {
            // Finds the combobox by its label anew on every try, taking the last matching label
            // among the open windows, so a re-render never leaves a stale element behind.
            IElement Combo() => app.FindAll(".k-window label").Last(l => l.TextContent == label).ParentElement!.QuerySelector(".k-combobox")!;
            // Focusing the input opens the combobox list.
            app.WaitForAssertion(() => Combo().QuerySelector("input")!.Focus(), Wait);
            // The option is picked with a mouse down on its list item, matched by its exact text.
            app.WaitForAssertion(() => Combo().QuerySelectorAll("li").First(li => li.TextContent == text).MouseDown(), Wait);
        }

        Pick("Ειδική Κατηγορία ΑΠΔ", "ΑΠΔ ΕΔΟΕΑΠ");
        Pick("Κωδικός ΕΑΠ Αποδοχών", "01 Τακτικές αποδοχές");
        // Presses the last create button among the open windows to store the history row.
        await app.InvokeAsync(() => app.FindAll(".k-window button").Last(b => b.TextContent.Contains("Δημιουργία")).Click());

        var held = "[]";
        // Polls the back end every 200 ms until a history row is stored or the wait runs out. The
        // delay sits in the loop's step, so the first read happens at once.
        for (var end = DateTime.Now + Wait; held == "[]" && DateTime.Now < end; await Task.Delay(200))
            held = await ctx.BackEndClient.GetStringAsync("api/StoicheioMisthodosiasIstoriko/GetAll");
        // The picked APD category must be stored as value 2, and the EAP code as the Id of the
        // stored code record.
        Assert.Contains("\"ApdEidikiKatigoria\":2", held);
        Assert.Contains($"\"KodikosEAPTyposApodoxon\":{code["Id"]}", held);
    }

    [Fact]
    public async Task The_retroactive_switches_of_a_kind_of_payroll_open_only_while_it_is_retroactive()
    {
        await using var ctx = await HrisContext.Start();
        // The payroll kind is stored as retroactive, so the page opens with the retroactive switch
        // on.
        var eidos = await ctx.Store("EidosMisthodosias", new { Perigrafi = "Αναδρομικά", EinaiAnadromiko = true });
        var app = ctx.RenderApp($"/Diaxeirisi/EidosMisthodosias/{eidos["Id"]}");
        // Finds the switch input beside the label with that exact text; it is looked up anew each
        // time because the page re-renders.
        IElement Switch(string label) => app.FindAll("label").First(l => l.TextContent == label).ParentElement!.QuerySelector("input[role=switch]")!;

        // While the kind is retroactive, both dependent switches are enabled.
        app.WaitForAssertion(() => Assert.False(Switch("Επιτρέπεται ο Υπολογισμός Αναδρομικών").HasAttribute("disabled")), Wait);
        Assert.False(Switch("Επιτρέπεται η Πληρωμή Αναδρομικών").HasAttribute("disabled"));
        // Turning off Είναι Αναδρομικό (is retroactive) must disable both dependent switches.
        await app.InvokeAsync(() => Switch("Είναι Αναδρομικό").Change(false));

        app.WaitForAssertion(() => Assert.True(Switch("Επιτρέπεται ο Υπολογισμός Αναδρομικών").HasAttribute("disabled")), Wait);
        Assert.True(Switch("Επιτρέπεται η Πληρωμή Αναδρομικών").HasAttribute("disabled"));
    }

    [Fact]
    public async Task An_APD_element_picked_after_one_beyond_the_first_page_was_shown_is_reported_with_its_short_name()
    {
        await using var ctx = await HrisContext.Start();
        var stoicheia = new List<JObject>();
        // Stores 21 items with codes 1 to 21 and short names ΣΤ1 to ΣΤ21. The grid's first page is
        // expected to hold 20 of them, which leaves ΣΤ21 beyond it.
        for (var i = 1; i <= 21; i++)
            stoicheia.Add(await ctx.Store("StoicheioMisthodosiasProtypo", new { Syntomografia = $"ΣΤ{i}", KodikosTaldevel = i, OmadaStoicheiouMisthodosiasId = 0, DenPaeiApd = false }));
        Dictionary<string, string> reported = null;
        var search = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search.StoicheioMisthodosiasSearch>(p => p
            .Add(c => c.StoicheioSelectedIdChanged, d => reported = d));
        search.WaitForAssertion(() => search.Find(".k-dropdowngrid input").Focus(), Wait);
        // Twenty rows confirm the page size that keeps the 21st item off the first page.
        search.WaitForAssertion(() => Assert.Equal(20, search.FindAll(".k-dropdowngrid tbody tr").Count), Wait);

        // Re-renders with the 21st item (index 20) selected. Its short name must fill the input
        // even though the item is not on the shown page.
        search.Render(p => p.Add(c => c.StoicheioSelectedId, (int)stoicheia[20]["Id"]));
        search.WaitForAssertion(() => Assert.Equal("ΣΤ21", search.Find(".k-dropdowngrid input").GetAttribute("value")), Wait);
        // Then picks ΣΤ2 from the first page, found by the text of its first cell.
        await search.InvokeAsync(() => search.FindAll(".k-dropdowngrid tbody tr").First(r => r.QuerySelector("td")!.TextContent == "ΣΤ2").MouseDown());

        // The report must describe ΣΤ2 and not the off-page item: code "2" as a string and short
        // name ΣΤ2. While nothing has been reported, ?. yields nulls and the wait retries.
        search.WaitForAssertion(() => Assert.Equal(("2", "ΣΤ2"), (reported?["KodikosTaldevel"], reported?["Syntomografia"])), Wait);
    }

    [Fact]
    public async Task A_payroll_item_cleared_from_the_code_or_id_search_is_reported_as_none()
    {
        await using var ctx = await HrisContext.Start();
        var stoicheio = await ctx.Store("StoicheioMisthodosiasProtypo", new { Syntomografia = "ΒΑΣ", KodikosTaldevel = 7, TyposOmadasStoicheiouMisthodosias = 1 });
        var reported = new List<string>();
        // Puts the search in code-or-Id mode with the stored item already selected; every value
        // the change callback receives is recorded.
        var search = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias.StoicheiaMisthodosiasSearch>(p => p
            .Add(c => c.UseKodikoOrId, true)
            .Add(c => c.StoicheioSelectedId, (int?)stoicheio["Id"])
            .Add(c => c.SelectedStoicheioProtypoKodikoOrIdChanged, v => reported.Add(v)));

        // Find throws until the clear button has rendered, so this waits for it.
        search.WaitForAssertion(() => search.Find(".k-clear-value"), Wait);
        await search.InvokeAsync(() => search.Find(".k-clear-value").MouseDown());

        // There must be exactly one report, and it must be null: clearing reports no item, and no
        // other value came before it.
        search.WaitForAssertion(() => Assert.Equal(new string[] { null }, reported), Wait);
    }

    [Fact]
    public async Task The_contract_kind_condition_adds_nothing_to_the_function_until_a_contract_kind_is_picked()
    {
        await using var ctx = await HrisContext.Start();
        // The function text is stored unfinished, so any text appended to it would show as a
        // change.
        var typos = await ctx.Store("TyposYpologismou", new { Onoma = "ΠΟΣΟΣΤΟ", Synartisi = "if(" });
        var app = ctx.RenderApp($"/Diaxeirisi/TyposYpologismou/{typos["Id"]}");
        // Adds a parameter, then picks the contract kind condition (Ειδος Σύμβασης) from the
        // window's combobox without choosing any contract kind.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Παραμέτρου")).Click(), Wait);
        app.WaitForAssertion(() => app.Find(".k-window .k-combobox input").Focus(), Wait);
        app.WaitForAssertion(() => app.FindAll(".k-window li").First(li => li.TextContent == "Ειδος Σύμβασης").MouseDown(), Wait);

        // The trimmed exact match to Προσθήκη (add) presses the window's add button.
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη").Click());

        // The window must close after the add.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".k-window")), Wait);
        // The function field, found through its parent's Συνάρτηση text, must still hold exactly
        // the stored text.
        Assert.Equal("if(", app.FindAll("input").First(i => i.ParentElement!.TextContent.Contains("Συνάρτηση")).GetAttribute("value"));
    }
}
