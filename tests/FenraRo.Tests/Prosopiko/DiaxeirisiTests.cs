/*
 * Exercises the staff administration screens end to end: each test starts an HrisContext, seeds
 * records through ctx.Store or the context's BackEndClient, opens a route with
 * ProsopikoScreens.Open and drives the rendered markup with bUnit clicks, changes and uploads.
 * Results are checked in three places: the rendered markup, the NavigationManager URI, and the
 * back end's GetAll answers. Rendering waits go through WaitForAssertion with the shared Wait
 * limit, while back-end state is polled with the local WaitFor helper. The user-role test is the
 * exception: it builds a UsersDetail directly and needs no context or renderer.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Users;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The staff administration screens: the peripheral tables, leave kinds and approval rules,
/// employers, users and the bulk actions.
/// </summary>
public class DiaxeirisiTests
{
    /// <summary>
    /// Upper bound for every WaitForAssertion in the class. bUnit re-runs the assertion after each
    /// render until it passes or this time runs out, so slow back-end round trips only fail a test
    /// after 30 seconds.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    /// <summary>
    /// One case per table screen: the route to open, the controller path under api/ that stores its
    /// rows, and optional extra JSON fields the stored item needs for that controller. A case
    /// without the third value gets the default "{}".
    /// </summary>
    [Theory]
    [InlineData("/Diaxeirisi/Trapeza", "Trapeza")]
    [InlineData("/Diaxeirisi/TroposEntaksis", "EntaksiApochorisi/TroposEntaksis")]
    [InlineData("/Diaxeirisi/TroposApochorisis", "EntaksiApochorisi/TroposApochorisis")]
    [InlineData("/Diaxeirisi/ForeasEpimorfosis", "Morfosi/ForeasEpimorfosis")]
    [InlineData("/Diaxeirisi/EkpaideftikoIdryma", "Morfosi/EkpaideftikoIdryma")]
    [InlineData("/Diaxeirisi/EidosTitlouSpoudon", "Morfosi/EidosTitlouSpoudon")]
    [InlineData("/Diaxeirisi/TitlosSpoudon", "Morfosi/TitlosSpoudon")]
    [InlineData("/Diaxeirisi/Epimorfosi", "Morfosi/Epimorfosi")]
    [InlineData("/Diaxeirisi/AitiologiaProypiresias", "Proipiresia/AitiologiaProypiresias")]
    [InlineData("/Diaxeirisi/YgeionomikiEpitropi", "YgeionomikiEpitropi")]
    [InlineData("/Diaxeirisi/TermatikaOrometrisis", "Orometrisi/Termatika")]
    [InlineData("/Diaxeirisi/ProelefsisMetavolon", "ProelefsiMetavolis")]
    [InlineData("/Diaxeirisi/EidosArgias", "EidosArgias", "{ TyposArgias: 1, Minas: 3, Imera: 25 }")]
    [InlineData("/Diaxeirisi/EidosEggrafou", "EidosEggrafou")]
    [InlineData("/Diaxeirisi/EidosSymvasis", "EidosSymvasis")]
    [InlineData("/Diaxeirisi/Etiketes", "Etiketa")]
    [InlineData("/Diaxeirisi/Klados", "Klados")]
    [InlineData("/Diaxeirisi/Eidikotita", "Eidikotita")]
    [InlineData("/Diaxeirisi/Orario", "Orario", "{ Vardies: [] }")]
    [InlineData("/Diaxeirisi/EidosAdeias", "Adeia/EidosAdeias", "{ TyposAdeias: 6 }")]
    [InlineData("/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi", "Adeia/AitisiAdeiasEgkrisiRithmisi")]
    public async Task A_table_lists_what_the_back_end_holds(string route, string controller, string kind = "{}")
    {
        // Disposed asynchronously at the end of the test through await using, so each test gets
        // its own context and back-end state.
        await using var ctx = await HrisContext.Start();
        // The kind JSON is the base object. For example, the EidosArgias case starts from
        // TyposArgias 1, Minas 3 and Imera 25, and the Orario case starts from an empty Vardies
        // array, before the common fields are added.
        var item = JObject.Parse(kind);
        item["Perigrafi"] = "Καταχωρημένη εγγραφή";
        // The chained assignment sets Energo first and then EinaiEnergo to the same true value.
        // The posted item therefore carries both fields whichever of them the controller reads.
        item["EinaiEnergo"] = item["Energo"] = true;
        // Stored as sent: some Create routes answer only the new Id.
        (await ctx.BackEndClient.PostAsync($"api/{controller}/Create", new StringContent(item.ToString(), System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();

        // The route is opened only after the row is stored, so the screen's first load already has
        // data to fetch.
        var app = ProsopikoScreens.Open(ctx, route);

        // Passes only once the stored description appears anywhere in the markup, which shows the
        // screen listed what the back end holds.
        app.WaitForAssertion(() => Assert.Contains("Καταχωρημένη εγγραφή", app.Markup), Wait);
    }

    /// <summary>
    /// Creates the reason through the grid's own create and update buttons, then checks it in three
    /// places: the grid, the back end's GetAll, and the pairs service's list.
    /// </summary>
    [Fact]
    public async Task A_leaving_reason_made_in_its_list_is_stored_listed_and_offered_by_the_pairs()
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, "/diaxeirisi/AitiologiaApoxorisis");

        // The click is inside the wait because First throws until the Δημιουργία button has
        // rendered, and each throw makes bUnit retry after the next render.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Δημιουργία")).Click(), Wait);
        // The new row's text input is the only input in the grid body at this point, so Find takes
        // it.
        app.WaitForAssertion(() => app.Find(".k-grid tbody input").Change("Συνταξιοδότηση"), Wait);
        // The update click runs through InvokeAsync, which raises it on the renderer's dispatcher
        // and awaits the handler.
        await app.InvokeAsync(() => app.FindAll(".k-grid button").First(b => b.TextContent.Contains("Ενημέρωση")).Click());

        app.WaitForAssertion(() => Assert.Contains("Συνταξιοδότηση", app.Find(".k-grid tbody").TextContent), Wait);
        // The controller path is spelled differently from the page route, and both are used as
        // they stand.
        Assert.Contains("Συνταξιοδότηση", await ctx.BackEndClient.GetStringAsync("api/AitiologiaApochorisis/GetAll"));
        // The same value must also come back from PairsProsopikoHttpService, so the pickers that
        // read from that service offer the new reason.
        Assert.Contains(await ctx.Services.GetRequiredService<PairsProsopikoHttpService>().GetAitiologiesApoxorisis(), p => p.Value == "Συνταξιοδότηση");
    }

    [Fact]
    public async Task A_holiday_entered_on_its_page_is_stored_and_listed_in_its_year()
    {
        await using var ctx = await HrisContext.Start();
        // Route id 0 opens the form for a new holiday.
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/Argia/0");

        // Waits until one combobox shows Αργία before typing, so the form has finished its first
        // load and the typed value is not overwritten by it.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".k-combobox input"), i => i.GetAttribute("value") == "Αργία"), Wait);
        // Only one field carries the required attribute, and the holiday's name is typed into it.
        await app.InvokeAsync(() => app.Find("input[required]").Change("Αγίου Πνεύματος"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // The save is fire and forget from the test's side, so the back end is polled until its
        // list contains the new name.
        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/Argia/GetAll")).Contains("Αγίου Πνεύματος"));
        // Switching to the list route without reloading the context checks that the list screen
        // fetches the stored holiday.
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo("/Diaxeirisi/Argia"));
        app.WaitForAssertion(() => Assert.Contains("Αγίου Πνεύματος", app.Markup), Wait);
    }

    [Fact]
    public async Task The_years_holidays_are_made_from_the_holiday_kinds_with_a_fixed_day()
    {
        await using var ctx = await HrisContext.Start();
        // A kind with a fixed day and month, Imera 6 and Minas 1. Automatic creation is expected
        // to render it as 06/01 of the current year.
        await ctx.Store("EidosArgias", new { Perigrafi = "Θεοφάνεια", TyposArgias = 1, Imera = 6, Minas = 1 });
        // A kind defined only by an offset from Easter has no fixed day. The test expects
        // automatic creation to leave it out of the table.
        await ctx.Store("EidosArgias", new { Perigrafi = "Αγίου Πνεύματος", TyposArgias = 1, ImeresApoPascha = 50 });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/Argia");

        // Clicking Αυτόματη Δημιουργία generates the year's holidays from the stored kinds.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Αυτόματη Δημιουργία")).Click(), Wait);

        // The date text is built from DateTime.Now.Year, so the expected row follows the year of
        // the test run. For example, the fixed-day kind above is expected as 06/01 followed by
        // that year.
        app.WaitForAssertion(() => Assert.Contains($"06/01/{DateTime.Now.Year}", app.Find("tbody").TextContent), Wait);
        Assert.Contains("Θεοφάνεια", app.Find("tbody").TextContent);
        // Checks the exclusion rule. The Easter-based kind must not appear, even though it is
        // stored and has the same type value.
        Assert.DoesNotContain("Αγίου Πνεύματος", app.Find("tbody").TextContent);
    }

    [Fact]
    public async Task A_leave_kind_created_on_its_page_is_stored_and_its_page_moves_to_its_id()
    {
        await using var ctx = await HrisContext.Start();
        // Resolved before the page opens so the same NavigationManager can be read after the save.
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/EidosAdeias/Create");

        app.WaitForAssertion(() => Assert.Contains("Δημιουργία Είδους Αδείας", app.Markup), Wait);
        // The description input is found through its label's parent element. The label text is
        // matched exactly as the page spells it, Περιγράφη.
        await app.InvokeAsync(() => app.FindAll("label").First(l => l.TextContent.Contains("Περιγράφη")).ParentElement!.QuerySelector("input")!.Change("Άδεια αιμοδοσίας"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/Adeia/EidosAdeias/GetAll")).Contains("Άδεια αιμοδοσίας"));
        // Single requires exactly one stored leave kind at this point. The Id it carries is the
        // one the page is expected to move to.
        var stored = JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/Adeia/EidosAdeias/GetAll")).Single();
        // After saving, the create page is expected to navigate to the edit route that ends in the
        // new id.
        app.WaitForAssertion(() => Assert.EndsWith($"/Diaxeirisi/EidosAdeias/{stored["Id"]}", navigation.Uri), Wait);
    }

    /// <summary>
    /// Grid 0 is checked at cell column 2 and grid 1 at cell column 0, one case for each of the
    /// leave kind's two nested grids.
    /// </summary>
    [Theory]
    [InlineData(0, 2)]
    [InlineData(1, 0)]
    public async Task A_leave_kinds_second_new_filter_or_template_document_is_the_one_its_edit_changes(int grid, int column)
    {
        await using var ctx = await HrisContext.Start();
        // Filtra and ProtypaEggrafa start as empty arrays, so every row the grids show is one the
        // test itself adds.
        var eidos = await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Κανονική", EinaiEnergo = true, TyposAdeias = 6, Filtra = Array.Empty<object>(), ProtypaEggrafa = Array.Empty<object>() });
        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/EidosAdeias/{eidos["Id"]}");
        // The edit page must render exactly two grids before the indexed grid can be addressed.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll(".k-grid").Count), Wait);
        // Re-queried on every call, because each render replaces the elements found earlier.
        IEnumerable<AngleSharp.Dom.IElement> Rows() => app.FindAll(".k-grid")[grid].QuerySelectorAll("tbody tr");
        // The row in edit mode is the first row holding an input without the k-input-inner class.
        // Column 0 takes that row's first such input and any other column takes its last, through
        // the index ^1. For example, case (0, 2) types into the last input of the first grid's
        // editing row.
        void Enter(string text) => Rows().First(r => r.QuerySelector("input:not(.k-input-inner)") != null).QuerySelectorAll("input:not(.k-input-inner)").ElementAt(column == 0 ? 0 : ^1).Change(text);
        // Saves the editing row by clicking the first button inside it.
        void SaveRow() => Rows().First(r => r.QuerySelector("input:not(.k-input-inner)") != null).QuerySelector("button")!.Click();

        // Adds two rows, Α and then Β, so the later edit targets the second one and any change to
        // the first row would show.
        foreach (var text in new[] { "Α", "Β" })
        {
            // Each pass clicks the Προσθήκη button that belongs to the chosen grid, not the other
            // grid's.
            app.WaitForAssertion(() => app.FindAll(".k-grid")[grid].QuerySelectorAll("button").First(b => b.TextContent.Contains("Προσθήκη")).Click(), Wait);
            app.WaitForAssertion(() => Enter(text), Wait);
            await app.InvokeAsync(SaveRow);
        }
        // Single requires exactly one row whose checked cell reads Β. Its first button opens that
        // row for editing.
        app.WaitForAssertion(() => Rows().Single(r => r.QuerySelectorAll("td")[column].TextContent.Trim() == "Β").QuerySelector("button")!.Click(), Wait);
        app.WaitForAssertion(() => Enter("Β2"), Wait);
        await app.InvokeAsync(SaveRow);

        // The expected order is Α then Β2. This fails if the edit changed the first row or added a
        // new row instead of replacing Β.
        app.WaitForAssertion(() => Assert.Equal(new[] { "Α", "Β2" }, Rows().Select(r => r.QuerySelectorAll("td")[column].TextContent.Trim())), Wait);
    }

    /// <summary>
    /// The two pages label their description differently, with the accent on different syllables,
    /// so each case passes its own label text.
    /// </summary>
    [Theory]
    [InlineData("/Diaxeirisi/EidosAdeias", "Περιγράφη")]
    [InlineData("/Diaxeirisi/EidosArgias", "Περιγραφή")]
    public async Task A_kind_saved_on_its_page_without_a_type_is_listed(string route, string label)
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, route + "/Create");

        // Only the description is filled in and no type is chosen, which is the case this test
        // covers.
        app.WaitForAssertion(() => app.FindAll("label").First(l => l.TextContent.Contains(label)).ParentElement!.QuerySelector("input")!.Change("Χωρίς τύπο"), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());
        // A URL ending in digits shows the save succeeded and moved the page to the new record's
        // id.
        app.WaitForAssertion(() => Assert.Matches(@"/\d+$", ctx.Services.GetRequiredService<NavigationManager>().Uri), Wait);
        // The list is opened by navigating within the same render, not by opening a new screen.
        await app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo(route));

        app.WaitForAssertion(() => Assert.Contains("Χωρίς τύπο", app.Find(".k-grid tbody").TextContent), Wait);
    }

    [Fact]
    public async Task An_employer_opens_with_what_was_stored_for_it()
    {
        await using var ctx = await HrisContext.Start();
        // The stored AFM is checked on the page as an input value, not as text.
        var stored = await ctx.Store("Ergodotis", new { Perigrafi = "Δήμος Πλατανιά", AFM = "090000045" });

        // The route ends with a trailing slash, and the test expects the page to open under that
        // form too.
        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/Ergodotis/{stored["Id"]}/");

        // GetAttribute returns the value attribute of each input, so the check covers any field
        // holding the stored AFM.
        app.WaitForAssertion(() => Assert.Contains("090000045", app.FindAll("input").Select(i => i.GetAttribute("value"))), Wait);
    }

    [Theory]
    [InlineData("/Diaxeirisi/Klados/{0}", "Klados")]
    [InlineData("/Diaxeirisi/Eidikotita/{0}", "Eidikotita")]
    public async Task A_branch_or_speciality_opens_with_its_description(string route, string controller)
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store(controller, new { Perigrafi = "ΠΕ Πληροφορικής" });

        // The route template's {0} is replaced by the stored record's Id through string.Format.
        var app = ProsopikoScreens.Open(ctx, string.Format(route, stored["Id"]));

        app.WaitForAssertion(() => Assert.Contains("ΠΕ Πληροφορικής", app.FindAll("input").Select(i => i.GetAttribute("value"))), Wait);
    }

    [Fact]
    public async Task The_new_speciality_picker_lists_only_specialities_with_an_approved_code()
    {
        // Started with withHub set to true, as is the bulk new-hire save test further down.
        await using var ctx = await HrisContext.Start(withHub: true);
        // This is the speciality whose page is opened. Only the other two specialities decide what
        // the picker must show or hide.
        var eidikotita = await ctx.Store("Eidikotita", new { Perigrafi = "ΠΕ Πληροφορικής" });
        // Has both a code and HasKodikosTaldevel set to true, so the picker is expected to list
        // it.
        await ctx.Store("Eidikotita", new { Perigrafi = "ΠΕ Διοικητικού-Οικονομικού", KodikosTaldevel = "1001", HasKodikosTaldevel = true });
        // HasKodikosTaldevel is false, so the picker is expected to leave it out.
        await ctx.Store("Eidikotita", new { Perigrafi = "ΔΕ Οδηγών", HasKodikosTaldevel = false });
        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/Eidikotita/{eidikotita["Id"]}");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Συσχέτιση με νέα Ειδικότητα")).Click(), Wait);

        app.WaitForAssertion(() => Assert.Contains("ΠΕ Διοικητικού-Οικονομικού", app.Markup), Wait);
        Assert.DoesNotContain("ΔΕ Οδηγών", app.Markup);
    }

    [Fact]
    public async Task The_branch_picker_lists_only_branches_with_an_approved_code()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Klados", new { Perigrafi = "ΠΕ Διοικητικού", KodikosTaldevel = "2001", HasKodikosTaldevel = true });
        await ctx.Store("Klados", new { Perigrafi = "ΔΕ Οδηγών", HasKodikosTaldevel = false });
        // The returned screen is discarded. The assertions below look only at the list rendered on
        // its own.
        ProsopikoScreens.Open(ctx, "/");

        // KladosList is rendered as child content of AppFiltersStateStore, in selection mode and
        // with ShowOnlyMeKodikoEgrito set to true.
        var list = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components.AppFiltersStateStore>(p => p.AddChildContent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.KladosList>(k => k
            .Add(c => c.IsSelectionMode, true).Add(c => c.ShowOnlyMeKodikoEgrito, true)));

        list.WaitForAssertion(() => Assert.Contains("ΠΕ Διοικητικού", list.Markup), Wait);
        Assert.DoesNotContain("ΔΕ Οδηγών", list.Markup);
    }

    [Fact]
    public async Task A_branch_lists_only_its_own_specialities()
    {
        await using var ctx = await HrisContext.Start();
        var klados = await ctx.Store("Klados", new { Perigrafi = "ΠΕ Διοικητικού" });
        // This speciality is linked to the stored branch through KladosId.
        await ctx.Store("Eidikotita", new { Perigrafi = "ΠΕ Διοικητικού-Οικονομικού", KladosId = klados["Id"] });
        // This speciality has no branch, so it must not show on the branch's page.
        await ctx.Store("Eidikotita", new { Perigrafi = "ΔΕ Οδηγών", KladosId = (int?)null });

        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/Klados/{klados["Id"]}");

        app.WaitForAssertion(() => Assert.Contains("ΠΕ Διοικητικού-Οικονομικού", app.Markup), Wait);
        Assert.DoesNotContain("ΔΕ Οδηγών", app.Markup);
    }

    [Theory]
    [InlineData("/Diaxeirisi/Klados")]
    [InlineData("/Diaxeirisi/Eidikotita")]
    public async Task The_employees_window_of_a_branch_or_speciality_shows_an_active_employees_status(string route)
    {
        await using var ctx = await HrisContext.Start();
        var klados = await ctx.Store("Klados", new { Perigrafi = "ΠΕ Διοικητικού" });
        var eidikotita = await ctx.Store("Eidikotita", new { Perigrafi = "ΠΕ Διοικητικού-Οικονομικού", KladosId = klados["Id"] });
        // The employee's status field is set to 1, and the window is expected to render the word
        // Ενεργός for it.
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", KatastasiErgazomenou = 1 });
        // The contract links the employee to the branch and the speciality through a single
        // StoicheiaSymvasis entry, so the employee belongs to both.
        await ctx.Store("Symvasi", new { ErgazomenosId = ergazomenos["Id"], StoicheiaSymvasis = new[] { new { KladosId = klados["Id"], EidikotitaId = eidikotita["Id"] } } });

        var app = ProsopikoScreens.Open(ctx, route);
        // The first button whose inner HTML holds the fa-eye icon opens the employees window for
        // the first listed row.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.InnerHtml.Contains("fa-eye")).Click(), Wait);

        // Matches a whole trimmed cell, so the status word has to stand alone in its cell.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("td"), td => td.TextContent.Trim() == "Ενεργός"), Wait);
    }

    /// <summary>
    /// Each case is a form route, the controller whose screen stores the items, and the label of
    /// the picker that offers them.
    /// </summary>
    [Theory]
    [InlineData("/Diaxeirisi/Argia/0", "EidosArgias", "Είδος Αργίας")]
    [InlineData("/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiProsthikiEtiketon", "Etiketa", "Ετικέτες")]
    [InlineData("/Diaxeirisi/StoicheioMisthodosiasProtypo", "EapForeaKratisis", "Φορέας ΕΑΠ")]
    [InlineData("/Moriodotiseis/Create", "MoriodotisiSistima", "Σύστημα")]
    [InlineData("/m/ArcheiaEap/Create", "EapPeriodosPliromis", "Περίοδος Πληρωμής")]
    public async Task A_form_offers_the_items_kept_where_their_own_screen_saves_them(string route, string controller, string label)
    {
        await using var ctx = await HrisContext.Start();
        // One item shape serves every case. It carries both a description and KodikosEap 1, so a
        // controller that reads either field gets a value.
        await ctx.Store(controller, new { Perigrafi = "Καταχωρημένη εγγραφή", KodikosEap = 1 });

        var app = ProsopikoScreens.Open(ctx, route);

        app.WaitForAssertion(() => ProsopikoScreens.OpenList(app, label), Wait);

        // StartsWith lets an item's text continue after the description.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("li.k-list-item"), li => li.TextContent.StartsWith("Καταχωρημένη εγγραφή")), Wait);
    }

    [Fact]
    public async Task The_bulk_restart_reports_success_when_no_employee_failed()
    {
        await using var ctx = await HrisContext.Start();
        // The employee the selection window is expected to offer.
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", KatastasiErgazomenou = 1 });
        // What an earlier bulk action of the same controller left with the back end.
        await ctx.Store("MazikesEnergies", new { Files = new[] { new { FileName = "lixi.xlsx" } } });
        // Opened only after both stores, so the page's loads find the seeded data.
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEpanenarksiErgazomenon");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click(), Wait);
        // The first row's checkbox inside the selection window is ticked, which chooses the only
        // stored employee.
        app.WaitForAssertion(() => app.Find(".k-window tbody tr input[type=checkbox]").Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());
        // The chosen employee must appear in the page's table before the restart is clicked.
        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Find("tbody").TextContent), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Επανέναρξη Εργαζομένων")).Click());

        app.WaitForAssertion(() => Assert.Contains("Η ενέργεια ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // The success message alone is not enough. No error list may be rendered either.
        Assert.DoesNotContain("Λίστα σφαλμάτων", app.Markup);
    }

    [Fact]
    public async Task The_users_list_shows_the_users_the_back_end_holds_to_an_administrator()
    {
        await using var ctx = await HrisContext.Start();
        // Role 1 is stored as given. The test expects the user to be listed to the administrator.
        await ctx.Store("ProsopikoUsers", new { Id = "u1", FullName = "Μαρία Ιωάννου", Email = "maria@example.org", Role = 1 });

        var app = ProsopikoScreens.Open(ctx, "/diaxeirisi/users");

        // The stored user's email is the value the test looks for in the markup.
        app.WaitForAssertion(() => Assert.Contains("maria@example.org", app.Markup), Wait);
    }

    [Fact]
    public async Task The_peripheral_tables_page_leads_to_the_tables()
    {
        await using var ctx = await HrisContext.Start();

        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/DiaxeirisiPeriferiakonProsopiko");

        // The link is matched by its exact href, which uses a lower-case diaxeirisi route.
        app.WaitForAssertion(() => Assert.NotNull(app.Find("a[href='/diaxeirisi/EidosAdeias']")), Wait);
    }

    [Fact]
    public async Task The_bulk_schedule_assignment_opens_with_the_org_chart_on_today()
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiOrariou");

        app.WaitForAssertion(() => Assert.Contains("Δημιουργία Ωραρίων", app.Markup), Wait);
        // Today's date is formatted as dd/MM/yyyy and wrapped in square brackets with spaces, as
        // the org-chart heading is expected to show it.
        app.WaitForAssertion(() => Assert.Contains($"[ {DateTime.Today:dd/MM/yyyy} ]", app.Markup), Wait);
    }

    [Fact]
    public async Task Tags_are_sent_in_bulk_for_the_employees_chosen_and_the_page_reports_success()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", KatastasiErgazomenou = 1 });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiProsthikiEtiketon");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click(), Wait);
        app.WaitForAssertion(() => app.Find(".k-window tbody tr input[type=checkbox]").Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());
        // The employee name is checked in the parent of the first section or .card element, not in
        // the whole markup.
        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Find("section, .card").ParentElement!.TextContent), Wait);
        // The tags are sent for the chosen employees by clicking Προσθήκη ετικετών.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη ετικετών")).Click());

        app.WaitForAssertion(() => Assert.Contains("Η ενέργεια ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
    }

    [Fact]
    public async Task Tags_are_not_sent_for_an_employee_left_out_of_a_new_choice()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", KatastasiErgazomenou = 1 });
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Onoma = "Μαρία", Kodikos = "E002", KatastasiErgazomenou = 1 });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiProsthikiEtiketon");

        // The first choice ticks rows 0 and 1 and the second ticks only row 1, so the second
        // choice leaves out one of the two employees.
        foreach (var rows in new[] { new[] { 0, 1 }, new[] { 1 } })
        {
            app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click(), Wait);
            foreach (var row in rows)
                app.WaitForAssertion(() => app.FindAll(".k-window tbody tr input[type=checkbox]")[row].Change(true), Wait);
            await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());
        }
        // Single passes only if exactly one row has a remove button, that is, if the second choice
        // replaced the first rather than adding to it. Removing that row leaves no employee
        // chosen.
        app.WaitForAssertion(() => app.FindAll("tbody tr").Single(r => r.QuerySelector("button.btn-outline-danger") != null).QuerySelector("button.btn-outline-danger")!.Click(), Wait);

        // With no employee chosen, the tags button is expected to be disabled. The button is
        // matched by its trimmed text.
        app.WaitForAssertion(() => Assert.True(app.FindAll("button").First(b => b.TextContent.Trim() == "Προσθήκη ετικετών").HasAttribute("disabled")), Wait);
    }

    [Fact]
    public async Task The_contracts_of_the_employees_left_chosen_are_ended_in_bulk_and_the_page_reports_success()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", Katastasi = 1 });
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Onoma = "Μαρία", Kodikos = "E002", Katastasi = 1 });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiLiksiErgazomenon");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click(), Wait);
        // WaitForAssertion blocks until its lambda passes, so each pass uses the current row value
        // before the loop moves on.
        for (var row = 0; row < 2; row++)
            app.WaitForAssertion(() => app.FindAll(".k-window tbody tr input[type=checkbox]")[row].Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());
        // The employee Γεωργίου is dropped from the chosen list before the contracts are ended.
        app.WaitForAssertion(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains("Γεωργίου")).QuerySelector("button.btn-outline-danger")!.Click(), Wait);
        // The next step waits until the removed employee is gone from the markup, so only the
        // remaining one is sent.
        app.WaitForAssertion(() => Assert.DoesNotContain("Γεωργίου", app.Markup), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Λήξη Εργαζομένων").Click());

        app.WaitForAssertion(() => Assert.Contains("Η ενέργεια ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // After success, the remaining employee is also expected to be gone from the page.
        Assert.DoesNotContain("Παπαδόπουλος", app.Markup);
    }

    [Fact]
    public async Task The_rows_the_back_end_reads_from_an_uploaded_Excel_of_new_hires_are_listed()
    {
        await using var ctx = await HrisContext.Start();
        // The row stored under the upload route is the one the page is expected to list after the
        // upload.
        await ctx.Store("MazikesEnergies/UploadExcelErgazomenon", new { Eponimo = "Αντωνίου", Onoma = "Ελένη", Afm = "123456789" });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEnarksiErgazomenon");

        // Focusing the source combobox opens its list, and the Excel option is then chosen with a
        // mouse down.
        app.WaitForAssertion(() => app.Find(".card-body .k-combobox input").Focus(), Wait);
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").First(l => l.TextContent.Contains("Αρχείο Excel")).MouseDown(), Wait);
        // The InputFile component appears only after the Excel source is chosen, so the upload
        // waits for it.
        app.WaitForAssertion(() => app.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>(), Wait);
        // The uploaded content is a short text line under an .xlsx name. The assertions look only
        // at the stored row and the success message.
        app.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>().UploadFiles(InputFileContent.CreateFromText("Επώνυμο;Όνομα", "neoi.xlsx"));

        app.WaitForAssertion(() => Assert.Contains("Αντωνίου", app.Markup), Wait);
        Assert.Contains("Το ανέβασμα του αρχείου ολοκληρώθηκε με επιτυχία", app.Markup);
    }

    [Fact]
    public async Task The_new_hires_chosen_from_an_uploaded_Excel_are_saved_and_the_page_stops_loading()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        await ctx.Store("MazikesEnergies/UploadExcelErgazomenon", new { Eponimo = "Αντωνίου", Onoma = "Ελένη", Afm = "123456789" });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiEnarksiErgazomenon");

        app.WaitForAssertion(() => app.Find(".card-body .k-combobox input").Focus(), Wait);
        app.WaitForAssertion(() => app.FindAll("li.k-list-item").First(l => l.TextContent.Contains("Αρχείο Excel")).MouseDown(), Wait);
        app.WaitForAssertion(() => app.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>(), Wait);
        app.FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>().UploadFiles(InputFileContent.CreateFromText("Επώνυμο;Όνομα", "neoi.xlsx"));
        // Single requires the uploaded employee in exactly one table row. That row's checkbox is
        // ticked.
        app.WaitForAssertion(() => app.FindAll("tbody tr").Single(r => r.TextContent.Contains("Αντωνίου")).QuerySelector("input[type=checkbox]")!.Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Άντληση Επιλεγμένων Εργαζομένων")).Click());

        // The animated progress bar marks loading, and the test passes once none is left after the
        // fetch.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".progress-bar-animated")), Wait);
    }

    [Fact]
    public async Task The_leave_kind_replacement_shows_the_results_the_back_end_holds_from_the_first_page()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Κανονική", EinaiEnergo = true, TyposAdeias = 6 });
        await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Αιμοδοσίας", EinaiEnergo = true, TyposAdeias = 6 });
        // A stored replacement result marked Success. It is the row the results grid is expected
        // to show after the run.
        await ctx.Store("Adeia/AitisiAdeias/AntistoixisiEidonAdeiasAitiseonAdeion", new { AitisiAdeiasId = 7, ErgazomenosPerigrafi = "Παπαδόπουλος Νίκος", Success = true });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiAntistoixisiEidonAdeiasAitiseon");

        // The first date input is the start of the range and the second is its end.
        app.WaitForAssertion(() => app.FindAll("input[type=date]")[0].Change("2025-01-01"), Wait);
        await app.InvokeAsync(() => app.FindAll("input[type=date]")[1].Change("2025-12-31"));
        // The mapping tab has to be opened before its comboboxes exist.
        await app.InvokeAsync(() => app.FindAll("a.nav-link").First(a => a.TextContent.Contains("Αντιστοιχίσεις")).Click());
        // Combobox 0 gets the kind Κανονική and combobox 1 gets Αιμοδοσίας, one pick per column.
        foreach (var (column, kind) in new[] { (0, "Κανονική"), (1, "Αιμοδοσίας") })
        {
            app.WaitForAssertion(() => app.FindAll("tbody tr .k-combobox input")[column].Focus(), Wait);
            app.WaitForAssertion(() => app.FindAll("li.k-list-item").First(l => l.TextContent.Contains(kind)).MouseDown(), Wait);
        }
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("ΕΚΤΕΛΕΣΗ")).Click(), Wait);
        // Confirming with Ναι is what starts the run. The preceding click only opens the
        // confirmation.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος Νίκος", app.Markup), Wait);
        // The pager text 1 - 1 / 1 means the first page shows the only result, so the grid starts
        // from page one.
        Assert.Equal("1 - 1 / 1", app.Find(".k-pager-info").TextContent.Trim());
    }

    [Fact]
    public async Task The_schedule_picker_of_the_bulk_assignment_shows_each_schedule_with_its_kind()
    {
        await using var ctx = await HrisContext.Start();
        // A stored schedule with no shifts, used only to check how the picker displays its kind.
        await ctx.Store("Orario", new { Perigrafi = "Πρωινό 8ωρο", EidosOrariou = 1, PliresOrario = true, Vardies = Array.Empty<object>() });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiOrariou");

        app.WaitForAssertion(() => app.Find(".k-dropdowngrid input").Focus(), Wait);

        // The row for the stored schedule must show Σταθερό as its kind.
        app.WaitForAssertion(() => Assert.Contains("Σταθερό", app.FindAll(".k-dropdowngrid tbody tr").Single(r => r.TextContent.Contains("Πρωινό 8ωρο")).TextContent), Wait);
        // A fragment printed as plain text would show its type name, so RenderFragment must not
        // appear in the picker.
        Assert.DoesNotContain("RenderFragment", app.Find(".k-dropdowngrid").TextContent);
    }

    [Fact]
    public async Task A_schedule_without_its_weekly_hours_is_not_saved()
    {
        await using var ctx = await HrisContext.Start();
        // Route id 0 opens an empty new schedule, whose weekly hours are not filled in.
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/Orario/0/");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click(), Wait);

        app.WaitForAssertion(() => Assert.Contains("πρέπει να ειναι συμπληρωμένες", app.Markup), Wait);
        // The back end's list must still be empty after the refused save.
        Assert.Equal("[]", await ctx.BackEndClient.GetStringAsync("api/Orario/GetAll"));
    }

    [Fact]
    public async Task A_schedule_mixing_timed_and_free_shifts_opens_with_its_warning_and_analysis()
    {
        await using var ctx = await HrisContext.Start();
        // One shift has a start time and the other has a null OraEnarxis, which is the mix the
        // warning is about.
        var orario = await ctx.Store("Orario", new
        {
            Perigrafi = "Μικτό", EidosOrariou = 1, PliresOrario = true,
            Vardies = new object[]
            {
                new { Id = 1, Perigrafi = "Πρωινή", OraEnarxis = "08:00:00", Lepta = 480, ImeresEvdomadas = 31 },
                new { Id = 2, Perigrafi = "Σαββάτου", OraEnarxis = (string?)null, Lepta = 240, ImeresEvdomadas = 32 }
            }
        });
        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/Orario/{orario["Id"]}/");

        // The warning is expected as soon as the stored schedule opens, with no user action.
        app.WaitForAssertion(() => Assert.Contains("Δεν επιτρέπεται να υπάρχουν βάρδιες", app.Markup), Wait);
        // The second shift's 240 minutes are expected in the analysis as 4 hours, since 240 / 60 =
        // 4.
        Assert.Contains("Σάββατο : 4 Ώρες", app.Markup);
    }

    [Fact]
    public async Task An_approval_rule_by_position_offers_the_stored_positions_by_title_and_is_listed_with_it()
    {
        await using var ctx = await HrisContext.Start();
        // The position the approval picker is expected to offer by its title, not by its code.
        await ctx.Store("Thesi", new { Kodikos = "Θ-01", Titlos = "Προϊστάμενος Τμήματος" });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi/0");

        app.WaitForAssertion(() => ProsopikoScreens.OpenList(app, "Τρόπος Έγκρισης"), Wait);
        // The approval method has to be switched to org-chart position before the position picker
        // appears.
        app.WaitForAssertion(() => app.FindAll("li").First(li => li.TextContent == "Επιλογή Θέσης Οργανογράμματος").MouseDown(), Wait);
        app.WaitForAssertion(() => ProsopikoScreens.OpenList(app, "Εγκρίτρια Θέση"), Wait);

        // Single requires exactly one list item whose text equals the stored title.
        app.WaitForAssertion(() => app.FindAll("li").Single(li => li.TextContent == "Προϊστάμενος Τμήματος").MouseDown(), Wait);
        // The Αφορά όλους switch is turned on so the rule has units to apply to.
        app.FindAll("label").First(l => l.TextContent.StartsWith("Αφορά όλους")).ParentElement!.QuerySelector("input[role=switch]")!.Change(true);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();
        // While the URL still ends in /0 the rule has not been saved, so the wait ends once the
        // page has moved to a stored id.
        app.WaitForAssertion(() => Assert.DoesNotMatch("/0$", navigation.Uri), Wait);
        app.InvokeAsync(() => navigation.NavigateTo("/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi"));
        app.WaitForAssertion(() => Assert.Contains("Προϊστάμενος Τμήματος", app.Find(".k-grid tbody").TextContent), Wait);
    }

    [Fact]
    public async Task An_approval_rule_for_no_units_is_not_saved()
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi/0");

        // Waits for the units section to render before saving, so the save runs on the loaded
        // form.
        app.WaitForAssertion(() => Assert.Contains("Μονάδες που Αφορά", app.Markup), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // The refusal message names the missing units, and the back end's list must stay empty.
        app.WaitForAssertion(() => Assert.Contains("Δεν έχετε επιλέξει Μονάδες που Αφορά", app.Markup), Wait);
        Assert.Equal("[]", await ctx.BackEndClient.GetStringAsync("api/Adeia/AitisiAdeiasEgkrisiRithmisi/GetAll"));
    }

    [Fact]
    public async Task A_database_file_saved_without_a_picture_opens_on_its_page()
    {
        await using var ctx = await HrisContext.Start();
        // Stored with a name, a path and a type but no picture data, which is the case this test
        // opens.
        var stored = await ctx.Store("DBFileInfo", new { FileName = "logo.png", FilePath = "/images/logo.png", DatabaseFileInfoType = 1 });
        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/DBFileInfos/{stored["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία logo.png", app.Markup), Wait);
        // With no picture stored, the page is expected to offer the upload control.
        Assert.Contains("Ανέβασμα Αρχείου", app.Markup);
    }

    [Fact]
    public async Task A_new_database_file_saved_twice_on_its_page_stays_one_file()
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/DBFileInfos/Create");

        // The label is matched by its exact text, FileName.
        app.WaitForAssertion(() => app.FindAll("label").First(l => l.TextContent == "FileName").ParentElement!.QuerySelector("input")!.Change("logo.png"), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());
        // The second save happens only after the first one reaches the back end, so it runs
        // against the stored record.
        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/DBFileInfo/GetAll")).Contains("logo.png"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // The second save is expected to report an edit, not a creation.
        app.WaitForAssertion(() => Assert.Contains("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // Single requires that the back end still holds exactly one file after the two saves.
        Assert.Single(JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/DBFileInfo/GetAll")));
    }

    /// <summary>
    /// Each case starts from the wider permission, TisYpomonadesIErgasies, and gives the role, the
    /// placement role and the permission expected after the role is set.
    /// </summary>
    [Theory]
    [InlineData(AppRole.YperanthistisDieuthintis, TopothetisiRole.Ergazomenos, PermissionToSubmitAdeies.TisYpomonadesIErgasies)]
    [InlineData(AppRole.Ergazomenos, TopothetisiRole.EpoptisSeKapoiaMonada, PermissionToSubmitAdeies.TisYpomonadesIErgasies)]
    [InlineData(AppRole.Ergazomenos, TopothetisiRole.Ergazomenos, PermissionToSubmitAdeies.MonoTiMonadaMou)]
    public void A_user_keeps_a_wider_leave_permission_only_in_the_roles_that_may_hold_one(AppRole role, TopothetisiRole topothetisi, PermissionToSubmitAdeies expected)
    {
        // The component is built directly, without rendering, so only its C# properties take part.
        var page = new UsersDetail { Model = new AppUserDto { TopothetisiRole = topothetisi, PermissionToSubmitAdeies = PermissionToSubmitAdeies.TisYpomonadesIErgasies } };

        // Setting SelectedAppRole is the only step. The permission change comes from that setter
        // acting on Model.
        page.SelectedAppRole = (int)role;

        // Only the case of AppRole.Ergazomenos with TopothetisiRole.Ergazomenos narrows the
        // permission, to MonoTiMonadaMou. The other two cases keep it.
        Assert.Equal(expected, page.Model.PermissionToSubmitAdeies);
    }

    [Fact]
    public async Task A_new_document_kind_saved_twice_on_its_page_stays_one_kind()
    {
        await using var ctx = await HrisContext.Start();
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/EidosEggrafou/Create");

        // Input raises the oninput event, not onchange, on the description field.
        app.WaitForAssertion(() => app.FindAll("label").First(l => l.TextContent == "Περιγραφή").ParentElement!.QuerySelector("input")!.Input("Βεβαίωση σπουδών"), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());
        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/EidosEggrafou/GetAll")).Contains("Βεβαίωση σπουδών"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        app.WaitForAssertion(() => Assert.Contains("Η επεξεργασία της εγγραφής ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // Single requires that the two saves leave one stored kind.
        Assert.Single(JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/EidosEggrafou/GetAll")));
    }

    [Fact]
    public async Task A_contract_kind_deleted_on_its_page_after_confirming_is_removed()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("EidosSymvasis", new { Perigrafi = "Αορίστου χρόνου" });
        var app = ProsopikoScreens.Open(ctx, $"/Diaxeirisi/EidosSymvasis/{stored["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Αορίστου χρόνου", app.Markup), Wait);
        // Clicking ΔΙΑΓΡΑΦΗ only opens the confirmation. Ναι must be clicked next before the
        // record is deleted.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΔΙΑΓΡΑΦΗ")).Click());
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);

        // The deletion is confirmed by polling until the back end's list is exactly [].
        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/EidosSymvasis/GetAll")) == "[]");
        // After deleting, the page is expected to return to the contract kinds list route.
        app.WaitForAssertion(() => Assert.EndsWith("/Diaxeirisi/EidosSymvasis", ctx.Services.GetRequiredService<NavigationManager>().Uri), Wait);
    }

    [Fact]
    public async Task A_speciality_deleted_from_its_list_after_confirming_is_removed()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Eidikotita", new { Perigrafi = "ΠΕ Διοικητικού-Οικονομικού" });
        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/Eidikotita");

        // The row is found by its description, and its outline-danger button starts the delete.
        app.WaitForAssertion(() => app.FindAll("tbody tr").Single(r => r.TextContent.Contains("ΠΕ Διοικητικού-Οικονομικού")).QuerySelector("button.btn-outline-danger")!.Click(), Wait);
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);

        await WaitFor(async () => (await ctx.BackEndClient.GetStringAsync("api/Eidikotita/GetAll")) == "[]");
        // Besides the back end's list being empty, the deleted speciality must also leave the
        // rendered list.
        app.WaitForAssertion(() => Assert.DoesNotContain("ΠΕ Διοικητικού-Οικονομικού", app.Markup), Wait);
    }

    /// <summary>
    /// Polls a back-end condition without the renderer. It tries up to 50 times with a 100 ms pause
    /// after each failure, so about 5 seconds, then asserts once more so a condition that never
    /// held fails the test.
    /// </summary>
    private static async Task WaitFor(Func<Task<bool>> condition)
    {
        // The loop stops early on the first true result. For example, true on the third try stops
        // it after two pauses, about 200 ms.
        for (var i = 0; i < 50 && !await condition(); i++) await Task.Delay(100);
        Assert.True(await condition());
    }
}
