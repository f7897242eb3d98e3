/*
 * Drives the app's staff screens end to end with bUnit. Each test starts a HrisContext and seeds
 * records through Store, whose answers supply the Ids used in routes. It then renders a route
 * through RenderApp or ProsopikoScreens.Open and acts on the markup. Loads finish asynchronously,
 * so finds, clicks and assertions sit in WaitForAssertion with the shared Wait, which retries them
 * until they pass. OpenCard and ShowTab open the employee card at a tab, and Stored polls the back
 * end's HTTP client to see what a save wrote. ErgazomenoiRulesTests checks ErganiArcheioValidator
 * directly, with nothing rendered.
 */
using Bunit;
using FenraRo.Tests.HrisApp;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The staff screens for employees and their records, opened in the app against the stand-in.
/// </summary>
public class ErgazomenoiTests
{
    /// <summary>
    /// One timeout for every WaitForAssertion in the class; each wait reruns its lambda until it
    /// stops throwing or this span runs out.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task The_employee_list_shows_the_stored_active_employees()
    {
        await using var ctx = await HrisContext.Start();
        // The record is stored with KatastasiErgazomenou = 1 so that it is expected under the
        // status filter the list starts with.
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", KatastasiErgazomenou = 1 });

        var app = ctx.RenderApp("/Ergazomenoi");

        // Only this first check waits; once the surname is in the markup the code is read from the
        // same render without another wait.
        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Markup), Wait);
        Assert.Contains("E001", app.Markup);
        // The status filter starts on the active employees, named as the screens name them.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".k-combobox input"), i => i.GetAttribute("value") == "Ενεργός"), Wait);
    }

    [Fact]
    public async Task A_deleted_employee_leaves_the_list_at_once()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", KatastasiErgazomenou = 1 });
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Onoma = "Άννα", KatastasiErgazomenou = 1 });

        var app = ctx.RenderApp("/Ergazomenoi");
        // Two employees are stored so the test can tell that only the clicked row goes; Single
        // throws unless exactly one row holds the surname, and its danger-outlined button opens
        // the confirmation dialog.
        app.WaitForAssertion(() => app.FindAll("tbody tr").Single(r => r.TextContent.Contains("Γεωργίου")).QuerySelector("button.btn-outline-danger")!.Click(), Wait);
        // The dialog's success button confirms the deletion; it runs inside InvokeAsync so the
        // click is dispatched on the renderer after the wait above found and clicked the row.
        await app.InvokeAsync(() => app.Find(".k-dialog-buttongroup button.btn-success").Click());

        // The surviving row, checked next, shows that one row was removed rather than the table
        // emptied.
        app.WaitForAssertion(() => Assert.DoesNotContain("Γεωργίου", app.Find("tbody").TextContent), Wait);
        Assert.Contains("Παπαδόπουλος", app.Find("tbody").TextContent);
    }

    /// <summary>
    /// Opens the card of a stored employee at one of its tabs.
    /// </summary>
    private static async Task<Bunit.IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App>> OpenCard(HrisContext ctx, object ergazomenosId, string tab)
    {
        // ergazomenosId is an object because callers pass the Id straight out of a Store answer.
        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenosId}/");
        // The card is returned only after ShowTab has seen the tab active, so callers can query
        // that tab's content at once.
        ShowTab(app, tab);
        return app;
    }

    // The tab is opened once the card has loaded (its pick lists load beside the employee)
    // and clicked again while it is disabled by a later load.
    private static void ShowTab(Bunit.IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, string tab)
    {
        // Everything in the lambda is retried as one unit, so a round that finds a loader or no
        // link yet just tries again.
        app.WaitForAssertion(() =>
        {
            // While a loader container is present the round fails here and no click is attempted.
            Assert.Empty(app.FindAll(".k-loader-container"));
            // First throws when no link with that exact trimmed text exists yet, which only makes
            // the wait retry.
            var link = app.FindAll("a.k-link").First(a => a.TextContent.Trim() == tab);
            // Clicking only when the link lacks the active class keeps a retry from clicking a tab
            // already shown; if a later load turns it inactive, the next round clicks it again.
            if (!link.ClassList.Contains("active")) link.Click();
            // The link is looked up again after the click because the click rerenders the strip
            // and the element found before it may be stale.
            Assert.Contains("active", app.FindAll("a.k-link").First(a => a.TextContent.Trim() == tab).ClassList);
        }, Wait);
    }

    [Fact]
    public async Task The_knowledge_tab_shows_the_employees_languages_and_its_empty_lists()
    {
        await using var ctx = await HrisContext.Start();
        // The language's Id from the Store answer is what the employee's Glosses entry points to
        // through GlossaId.
        var glossa = await ctx.Store("Morfosi/Glossa", new { Perigrafi = "Αγγλικά", Kodikos = "EN" });
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Glosses = new[] { new { Id = 1, GlossaId = glossa["Id"], Glossa = "Αγγλικά" } } });

        var app = await OpenCard(ctx, ergazomenos["Id"], "Γνώσεις");

        // The card shows the language in a combobox bound to the entry, so the input's value
        // attribute is what is compared.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".gnoseis-section .k-combobox input"), i => i.GetAttribute("value") == "Αγγλικά"), Wait);
        // Only languages are stored, so exactly three knowledge sections must show the no-data
        // text; a different count means a section lost or gained content.
        Assert.Equal(3, app.FindAll(".gnoseis-section").Count(s => s.TextContent.Contains("Δεν υπάρχουν στοιχεία")));
    }

    [Fact]
    public async Task A_degree_on_the_card_shows_its_title_with_the_title_kind()
    {
        await using var ctx = await HrisContext.Start();
        var eidos = await ctx.Store("Morfosi/EidosTitlouSpoudon", new { Perigrafi = "Πτυχίο ΑΕΙ" });
        var idryma = await ctx.Store("Morfosi/EkpaideftikoIdryma", new { Perigrafi = "Πανεπιστήμιο Αθηνών" });
        // The records are stored in dependency order: the kind and the institution first, their
        // Ids into the title, and the title's Id into the employee's TitloiSpoudon entry.
        var titlos = await ctx.Store("Morfosi/TitlosSpoudon", new { Perigrafi = "Φυσική", EidosTitlouSpoudonId = eidos["Id"], EkpaideftikoIdrymaId = idryma["Id"] });
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", TitloiSpoudon = new[] { new { Id = 1, TitlosSpoudonId = titlos["Id"] } } });

        var app = await OpenCard(ctx, ergazomenos["Id"], "Γνώσεις");

        // The shown value joins the title's Perigrafi with its kind's Perigrafi in parentheses,
        // "Φυσική" and "Πτυχίο ΑΕΙ" giving "Φυσική (Πτυχίο ΑΕΙ)", so the card has to resolve the
        // kind through the title's EidosTitlouSpoudonId.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".gnoseis-section .k-combobox input"), i => i.GetAttribute("value") == "Φυσική (Πτυχίο ΑΕΙ)"), Wait);
    }

    [Fact]
    public async Task Family_members_saved_on_the_card_get_ids_of_their_own_and_the_saved_card_refuses_an_empty_surname()
    {
        await using var ctx = await HrisContext.Start();
        // Name, Afm and duties date are filled so that the first save can go through; the second
        // half then empties only the surname.
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Ιωάννου", Onoma = "Μαρία", Afm = "123456783", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });
        var app = await OpenCard(ctx, ergazomenos["Id"], "Οικογένεια");

        foreach (var section in new[] { "Τέκνα", "Σύζυγοι" })
            app.WaitForAssertion(() => app.FindAll("section").First(s => s.QuerySelector("h5 span")?.TextContent == section).QuerySelector("button")!.Click(), Wait);
        // Last is used because more than one button holds the save text; the one lowest in
        // document order is taken.
        await app.InvokeAsync(() => app.FindAll("button").Last(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // Stored polls GetById until the answer holds "EidosMelous", that is until members come
        // back, and then each Meloi entry's Id is read as an int.
        var meloi = Newtonsoft.Json.Linq.JObject.Parse(await Stored(ctx, $"api/Ergazomenos/GetById/{ergazomenos["Id"]}", "EidosMelous"))["Meloi"]!.Select(m => (int)m["Id"]!).ToList();
        // Two distinct positive Ids are required: two members sharing one Id, or coming back with
        // 0, would drop the count below 2.
        Assert.Equal(2, meloi.Distinct().Count(id => id > 0));

        // The saved card validates the employee it was answered: an emptied surname is refused.
        await app.InvokeAsync(() => app.FindAll("a.k-link")[0].Click());
        // The label text is trimmed and stripped of a trailing asterisk before comparing, so a
        // required-field label such as "Επώνυμο *" still matches.
        app.WaitForAssertion(() => app.FindAll("label").First(l => l.TextContent.Trim().TrimEnd('*').Trim() == "Επώνυμο").ParentElement!.QuerySelector("input")!.Change(""), Wait);
        await app.InvokeAsync(() => app.FindAll("button").Last(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());
        // The refusal is read from the validation messages, which must include the surname's
        // required-field message after the second save.
        app.WaitForAssertion(() => Assert.Contains("Το πεδίο 'Επώνυμο' είναι υποχρεωτικό.", app.FindAll(".validation-message").Select(m => m.TextContent)), Wait);
    }

    /// <summary>
    /// Each row gives the title of the list card on the employee card, the Store path, the Pairs
    /// list the form reads, and the property that holds the foreas for that kind of record.
    /// </summary>
    [Theory]
    [InlineData("Αποσπάσεις/Εντάξεις", "ErgazomenosEntaksi", "TropoiEntaksis", "ForeasProeleusis")]
    [InlineData("Αποσπάσεις/Αποχωρήσεις", "ErgazomenosApochorisi", "TropoiApochorisis", "ForeasApochorisis")]
    public async Task An_entry_or_exit_opened_on_the_employee_card_shows_its_fields_and_saves_them(string list, string store, string tropoi, string foreas)
    {
        await using var ctx = await HrisContext.Start();
        // One pair is stored under the row's Pairs list so the form's pick list has an item to
        // load.
        await ctx.Store($"Pairs/{tropoi}", new { Key = 1, Value = "Μετάταξη" });
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου" });
        // A dictionary is used because the foreas property name comes from the row and differs
        // between the two cases.
        await ctx.Store($"EntaksiApochorisi/{store}", new Dictionary<string, object> { ["ErgazomenosId"] = ergazomenos["Id"], [foreas] = "Δήμος Πειραιά" });
        var app = await OpenCard(ctx, ergazomenos["Id"], "Ένταξη / Αποχώρηση");

        // Last prefers the inner card over any enclosing .card that also holds the title, since
        // elements come in document order; its edit button is the one with the fa-edit icon.
        app.WaitForAssertion(() => app.FindAll(".card").Last(c => c.TextContent.Contains(list)).QuerySelector("button:has(i.fa-edit)")!.Click(), Wait);
        // The input is found again on each call because rerenders replace elements.
        Func<AngleSharp.Dom.IElement> input = () => app.FindAll("label").First(l => l.TextContent == "Φορέας").ParentElement!.QuerySelector("input")!;
        // The stored value is awaited before typing, so the change is not overwritten when the
        // form finishes loading.
        app.WaitForAssertion(() => Assert.Equal("Δήμος Πειραιά", input().GetAttribute("value")), Wait);
        app.WaitForAssertion(() => input().Change("Δήμος Αθηναίων"), Wait);
        // The save button is taken from the .card.my-0 footer, the edit form's own, not from the
        // card's main save.
        app.WaitForAssertion(() => app.FindAll(".card.my-0 .card-footer .btn").Last(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click(), Wait);

        // Stored polls GetAll until the new text appears, so the assertion sees the back end's
        // state after the save.
        Assert.Contains("Δήμος Αθηναίων", await Stored(ctx, $"api/EntaksiApochorisi/{store}/GetAll", "Δήμος Αθηναίων"));
    }

    [Fact]
    public async Task Ending_the_contract_of_an_employee_without_one_says_there_is_none()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου" });
        // No tab is needed here, so the card is rendered directly instead of through OpenCard.
        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");

        // The split button's arrow opens the actions menu, and it is clicked only once no loader
        // remains.
        app.WaitForAssertion(() => { Assert.Empty(app.FindAll(".k-loader-container")); app.Find(".k-split-button-arrow").Click(); }, Wait);
        await app.InvokeAsync(() => app.FindAll(".k-menu-link").First(b => b.TextContent.Contains("Λήξη σύμβασης")).Click());

        // No Symvasi was stored for this employee, so the contract action must answer with this
        // message.
        app.WaitForAssertion(() => Assert.Contains("Δεν έχετε ενεργή σύμβαση", app.Markup), Wait);
    }

    [Fact]
    public async Task The_calculation_date_of_an_ended_contract_is_its_end_for_the_prior_service_totals_too()
    {
        await using var ctx = await HrisContext.Start();
        // ImerominiaYpologismou is stored as today, later than the contract's Eos, so the card has
        // a date to clamp.
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1), ImerominiaYpologismou = DateTime.Today });
        // The contract's Eos lies before today, making it ended; its StoicheiaSymvasis holds one
        // entry starting where the contract starts.
        await ctx.Store("Symvasi", new { ErgazomenosId = ergazomenos["Id"], Apo = new DateTime(2020, 1, 1), Eos = new DateTime(2023, 12, 31), StoicheiaSymvasis = new[] { new { Apo = new DateTime(2020, 1, 1) } } });
        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");

        // Once the card has loaded, the calculation date is clamped to the contract's end, and the
        // prior-service totals are counted to that same date.
        app.WaitForAssertion(() => Assert.True(app.FindComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.ErgazomenosDetail>().Instance is { IsYpologismosReadyToStart: true, IsYpologismosLoading: false, ProypiresiesStateService: not null }), Wait);
        var detail = app.FindComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.ErgazomenosDetail>().Instance;
        // Both the model and the prior-service state must hold the contract's Eos, not the stored
        // date.
        Assert.Equal(new DateTime(2023, 12, 31), detail.Model!.ImerominiaYpologismou);
        Assert.Equal(new DateTime(2023, 12, 31), detail.ProypiresiesStateService!.ImerominiaYpologismou);
    }

    [Fact]
    public async Task A_new_employees_calculation_date_changed_after_its_duties_date_asks_for_no_calculation()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/Ergazomenos/Create");
        // The duties date is set once the empty form has loaded; the input is found through its
        // label's parent.
        app.WaitForAssertion(() => { Assert.Empty(app.FindAll(".k-loader-container")); app.FindAll("label").First(l => l.TextContent.Contains("Ημ. Αν/ψης Καθηκόντων")).ParentElement!.QuerySelector("input")!.Change("2020-01-01"); }, Wait);

        // The calculation date is then set after the duties date, the case the test name covers.
        await app.InvokeAsync(() => app.Find(".stoixeia-ypologismou-ergazomenou input.k-datepicker").Change("2024-01-01"));

        // A calculation request would show a loader container; the wait passes only once none is
        // shown.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".k-loader-container")), Wait);
    }

    [Fact]
    public async Task A_cleared_calculation_mode_keeps_the_mode_it_had()
    {
        await using var ctx = await HrisContext.Start();
        // The stored mode 2 is expected to show in the combobox as the text the first wait checks.
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", TroposLeitourgiasYpologismou = 2 });
        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");
        // The combobox is found again on each call because rerenders replace elements.
        Func<AngleSharp.Dom.IElement> combo = () => app.Find(".stoixeia-ypologismou-ergazomenou .k-combobox");
        app.WaitForAssertion(() => Assert.Equal("Υπολογισμός Μ.Κ Μόνο", combo().QuerySelector("input")!.GetAttribute("value")), Wait);

        // The clear control is fired with MouseDown inside InvokeAsync; the wait below then needs
        // the same text to show, so a cleared value is not taken.
        await app.InvokeAsync(() => combo().QuerySelector(".k-clear-value")!.MouseDown());

        app.WaitForAssertion(() => Assert.Equal("Υπολογισμός Μ.Κ Μόνο", combo().QuerySelector("input")!.GetAttribute("value")), Wait);
    }

    [Fact]
    public async Task A_not_counted_service_deleted_on_the_employee_card_asks_at_once_and_leaves_the_list()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου" });
        await ctx.Store("Proipiresia", new { ErgazomenosId = ergazomenos["Id"], Perigrafi = "Ιδιωτικό Ψ", EidosProypiresias = 2, EidosApascholisis = 1 });
        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");
        // The tab opens once the card has loaded the prior services.
        app.WaitForAssertion(() => Assert.False(app.FindComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.ErgazomenosDetail>().Instance is { ProypiresiesStateService: null } or { IsProypiresiesLoading: true }), Wait);
        // The tab is clicked once, inside InvokeAsync, because the wait above already made sure
        // the prior services are loaded.
        await app.InvokeAsync(() => app.FindAll("a.k-link").First(a => a.TextContent.Trim() == "Προϋπηρεσίες").Click());
        app.WaitForAssertion(() => Assert.Contains("Ιδιωτικό Ψ", app.Markup), Wait);

        // The question is asked as the row's button is clicked, with nothing else run in between.
        await app.InvokeAsync(() =>
        {
            // Single throws unless exactly one row holds the description, so the delete goes to
            // the stored service.
            app.FindAll("tbody tr").Single(r => r.TextContent.Contains("Ιδιωτικό Ψ")).QuerySelector("button.btn-outline-danger")!.Click();
            // If the dialog is not rendered by the row's click within this same call, Find throws
            // and the test fails at once.
            app.Find(".k-dialog-buttongroup button.btn-success").Click();
        });

        // The wait needs the description gone from the whole markup, not only from the table.
        app.WaitForAssertion(() => Assert.DoesNotContain("Ιδιωτικό Ψ", app.Markup), Wait);
    }

    [Fact]
    public async Task A_document_uploaded_for_an_entry_on_the_employee_card_is_listed_with_its_file()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου" });
        await ctx.Store("EntaksiApochorisi/ErgazomenosEntaksi", new { ErgazomenosId = ergazomenos["Id"], ForeasProeleusis = "Δήμος Πειραιά" });
        var app = await OpenCard(ctx, ergazomenos["Id"], "Ένταξη / Αποχώρηση");

        // The upload button is clicked inside the wait, so it is retried until the tab's content
        // exists.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Μεταφόρτωση")).Click(), Wait);
        // The last InputFile in the render tree is used, as more than one may be rendered; the
        // text is the file's content and the name is what the list must show.
        app.FindComponents<Microsoft.AspNetCore.Components.Forms.InputFile>().Last().UploadFiles(InputFileContent.CreateFromText("ΦΕΚ", "apofasi-entaxis.pdf"));

        // The row must carry the uploaded file's name.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("apofasi-entaxis.pdf")), Wait);
    }

    [Fact]
    public async Task A_document_deleted_on_the_employee_cards_documents_tab_leaves_it()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου" });
        await ctx.Store("ErgazomenoiEggrafa", new { ErgazomenosId = ergazomenos["Id"], DocumentName = "apofasi-a.pdf", DmsDomainType = "EntaksiErgazomenou" });
        // Two documents of the same DmsDomainType are stored so the deletion must pick one by its
        // row.
        await ctx.Store("ErgazomenoiEggrafa", new { ErgazomenosId = ergazomenos["Id"], DocumentName = "apofasi-b.pdf", DmsDomainType = "EntaksiErgazomenou" });
        var app = await OpenCard(ctx, ergazomenos["Id"], "Έγγραφα");

        // The trash-icon button of the row holding the second file opens the confirmation dialog.
        app.WaitForAssertion(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains("apofasi-b.pdf")).QuerySelector("button:has(i.fa-trash-alt)")!.Click(), Wait);
        await app.InvokeAsync(() => app.Find(".k-dialog-buttongroup button.btn-success").Click());

        app.WaitForAssertion(() => Assert.DoesNotContain(app.FindAll("tbody tr"), r => r.TextContent.Contains("apofasi-b.pdf")), Wait);
        // The other document's row still being listed shows only the chosen one was deleted.
        Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("apofasi-a.pdf"));
    }

    [Fact]
    public async Task A_personal_document_uploaded_and_deleted_on_the_employee_card_leaves_its_other_documents_listed()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου" });
        await ctx.Store("ErgazomenoiEggrafa", new { ErgazomenosId = ergazomenos["Id"], DocumentName = "apofasi-entaxis.pdf", DmsDomainType = "EntaksiErgazomenou" });
        // The documents tab opens once the card has read the employee's documents.
        var app = await OpenCard(ctx, ergazomenos["Id"], "Έγγραφα");
        // EggrafaWithTypeList is found on the family tab, so that tab is shown before the
        // component is looked up.
        ShowTab(app, "Οικογένεια");
        // The component is found again on each call, since switching tabs can rerender it.
        Func<IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa.EggrafaWithTypeList>> prosopika = () => app.FindComponent<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa.EggrafaWithTypeList>();

        IRenderedComponent<Microsoft.AspNetCore.Components.Forms.InputFile> upload = null;
        // upload is assigned inside the wait, so it stays null until the component has an
        // InputFile, and the upload below runs only after that.
        app.WaitForAssertion(() => upload = prosopika().FindComponent<Microsoft.AspNetCore.Components.Forms.InputFile>(), Wait);
        upload.UploadFiles(InputFileContent.CreateFromText("α", "taftotita.pdf"));
        app.WaitForAssertion(() => Assert.Contains("taftotita.pdf", prosopika().Markup), Wait);
        ShowTab(app, "Έγγραφα");
        // Both the uploaded file and the stored entry document must be listed together in the
        // documents tab, two matching rows in all.
        app.WaitForAssertion(() => Assert.Equal(2, app.FindAll("tbody tr").Count(r => r.TextContent.Contains("taftotita.pdf") || r.TextContent.Contains("apofasi-entaxis.pdf"))), Wait);

        // Deleted in its own section, the personal document leaves the entry's one listed.
        ShowTab(app, "Οικογένεια");
        // The only trash button inside the component belongs to the uploaded document, so Find
        // picks it without naming the file.
        app.WaitForAssertion(() => prosopika().Find("button:has(i.fa-trash-alt)").Click(), Wait);
        await app.InvokeAsync(() => app.Find(".k-dialog-buttongroup button.btn-success").Click());
        app.WaitForAssertion(() => Assert.DoesNotContain("taftotita.pdf", prosopika().Markup), Wait);
        ShowTab(app, "Έγγραφα");
        // The entry document must still be listed after the personal one is deleted.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("apofasi-entaxis.pdf")), Wait);
    }

    [Theory]
    [InlineData("/anapiries", "Anapiria/AnapiriaErgazomenou", "Κινητική")]
    [InlineData("/arxeia", "ErgazomenoiEggrafa", "ptyxio.pdf")]
    [InlineData("/Moriodotiseis", "Moriodotiseis", "Μοριοδότηση Α")]
    [InlineData("/ArcheiaErgani", "ArcheiaErgani", "Αρχείο Ε3")]
    public async Task Each_records_list_shows_what_was_stored(string route, string controller, string text)
    {
        await using var ctx = await HrisContext.Start();
        // One object carries the fields of every route's records, so the same seed serves all four
        // lists; each list shows the text through whichever of Perigrafi, DocumentName or Foreas
        // it reads.
        await ctx.Store(controller, new
        {
            Perigrafi = text, DocumentName = text, Foreas = text, Typos = 1, ErgazomenosId = 1, ErgazomenosPerigrafi = "Παπαδόπουλος Νίκος",
            DmsDomainType = "ProsopikaEggrafaErgazomenou", TopothetiseisPerigrafi = new[] { "Τμήμα Α" }, Katastasi = 1, TyposArcheiouErgani = 3,
        });

        var app = ctx.RenderApp(route);

        // Only the presence of the text in the markup is checked, not the column it lands in.
        app.WaitForAssertion(() => Assert.Contains(text, app.Markup), Wait);
    }

    [Fact]
    public async Task The_entries_and_exits_list_shows_the_entries_and_exits_stored_on_the_employee_card()
    {
        await using var ctx = await HrisContext.Start();
        // ImerominiaApofasis is stored as an explicit null, so the entry must still be listed
        // without a decision date.
        await ctx.Store("EntaksiApochorisi/ErgazomenosEntaksi", new { ErgazomenosId = 1, ForeasProeleusis = "Δήμος Πάτρας", ImerominiaEntaksis = new DateTime(2026, 2, 1), ImerominiaApofasis = (DateTime?)null });
        await ctx.Store("EntaksiApochorisi/ErgazomenosApochorisi", new { ErgazomenosId = 1, ForeasApochorisis = "Δήμος Βόλου", ImerominiaApochorisis = new DateTime(2026, 6, 30) });

        var app = ProsopikoScreens.Open(ctx, "/entaksi-apochorisi");

        // Each row must hold its kind word, its foreas and its date written day/month/year.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("Ένταξη") && r.TextContent.Contains("Δήμος Πάτρας") && r.TextContent.Contains("01/02/2026")), Wait);
        Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("Αποχώρηση") && r.TextContent.Contains("Δήμος Βόλου") && r.TextContent.Contains("30/06/2026"));
    }

    [Fact]
    public async Task An_entry_changed_from_the_entries_and_exits_list_shows_its_change_once_its_window_is_closed()
    {
        await using var ctx = await HrisContext.Start();
        var tropos = await ctx.Store("EntaksiApochorisi/TroposEntaksis", new { Perigrafi = "Μετάταξη" });
        await ctx.Store("EntaksiApochorisi/ErgazomenosEntaksi", new { ErgazomenosId = 1, TroposEntaksisId = tropos["Id"], ForeasProeleusis = "Δήμος Πάτρας", ImerominiaEntaksis = new DateTime(2026, 2, 1) });
        var app = ProsopikoScreens.Open(ctx, "/entaksi-apochorisi");

        // The info-outlined button of the stored row opens the edit window.
        app.WaitForAssertion(() => app.FindAll("tbody tr").Single(r => r.TextContent.Contains("Δήμος Πάτρας")).QuerySelector("button.btn-outline-info")!.Click(), Wait);
        // The Φορέας field is searched only inside the .k-window, and found again on each call.
        Func<AngleSharp.Dom.IElement> foreas = () => app.FindAll(".k-window label").First(l => l.TextContent == "Φορέας").ParentElement!.QuerySelector("input")!;
        app.WaitForAssertion(() => Assert.Equal("Δήμος Πάτρας", foreas().GetAttribute("value")), Wait);
        await app.InvokeAsync(() => foreas().Change("Δήμος Αθηναίων"));
        await app.InvokeAsync(() => app.FindAll(".k-window .btn").Last(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());
        // Stored confirms the save reached the back end before the window is closed.
        Assert.Contains("Δήμος Αθηναίων", await Stored(ctx, "api/EntaksiApochorisi/ErgazomenosEntaksi/GetAll", "Δήμος Αθηναίων"));
        // The window's close action is clicked; the list is expected to show the change only after
        // that.
        app.WaitForAssertion(() => app.Find(".k-window .k-window-actions button").Click(), Wait);

        // The row must show the new foreas beside the TroposEntaksis Perigrafi, so the list reads
        // the changed entry together with its way.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("Δήμος Αθηναίων") && r.TextContent.Contains("Μετάταξη")), Wait);
    }

    [Fact]
    public async Task An_entry_saved_without_its_way_is_listed_beside_the_others()
    {
        await using var ctx = await HrisContext.Start();
        var tropos = await ctx.Store("EntaksiApochorisi/TroposEntaksis", new { Perigrafi = "Μετάταξη" });
        await ctx.Store("EntaksiApochorisi/ErgazomenosEntaksi", new { ErgazomenosId = 1, TroposEntaksisId = tropos["Id"], ForeasProeleusis = "Δήμος Πάτρας", ImerominiaEntaksis = new DateTime(2026, 2, 1) });
        // The entry's form sends 0 when no way is chosen.
        await ctx.Store("EntaksiApochorisi/ErgazomenosEntaksi", new { ErgazomenosId = 1, TroposEntaksisId = 0, ForeasProeleusis = "Δήμος Ρόδου", ImerominiaEntaksis = new DateTime(2026, 3, 1) });
        var app = ProsopikoScreens.Open(ctx, "/entaksi-apochorisi");

        // Both checks sit in one wait: the entry with TroposEntaksisId 0 must be listed, and the
        // other entry must keep its way beside it.
        app.WaitForAssertion(() =>
        {
            Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("Δήμος Ρόδου"));
            Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("Δήμος Πάτρας") && r.TextContent.Contains("Μετάταξη"));
        }, Wait);
    }

    [Fact]
    public async Task A_disabilities_row_shows_its_employees_name_and_afm()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Ζαχαρίου", Onoma = "Άννα", Afm = "090000045" });
        await ctx.Store("Anapiria/AnapiriaErgazomenou", new { ErgazomenosId = ergazomenos["Id"], Perigrafi = "Κινητική", PosostoAnapirias = 67 });

        var app = ProsopikoScreens.Open(ctx, "/anapiries");

        // The row's surname, name and Afm come from the employee record stored under
        // ErgazomenosId, not from the disability record.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody tr"), r => r.TextContent.Contains("Ζαχαρίου") && r.TextContent.Contains("Άννα") && r.TextContent.Contains("090000045")), Wait);
    }

    [Fact]
    public async Task A_new_evaluation_is_saved_with_what_was_entered()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/Axiologiseis/Create");
        // The save button's text in the markup marks that the create form has rendered.
        app.WaitForAssertion(() => Assert.Contains("ΑΠΟΘΗΚΕΥΣΗ", app.Markup), Wait);

        // The form's first text input takes the description.
        await app.InvokeAsync(() => app.Find("input.form-control[type=text]").Change("Αξιολόγηση 2025"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // Stored polls GetAll until the description appears, so the save is checked in the back
        // end, not on screen.
        Assert.Contains("Αξιολόγηση 2025", await Stored(ctx, "api/Axiologiseis/GetAll", "Αξιολόγηση 2025"));
    }

    [Fact]
    public async Task An_evaluation_gets_the_employees_chosen_for_it()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", KatastasiErgazomenou = 1 });
        var axiologisi = await ctx.Store("Axiologiseis", new { Perigrafi = "Αξιολόγηση 2026", EtosAfora = 2026 });
        // The evaluation is opened at its Edit route with the Id from the Store answer.
        var app = ProsopikoScreens.Open(ctx, $"/Axiologiseis/Edit/{axiologisi["Id"]}/");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click(), Wait);
        // The first checkbox row in the window is the only stored employee.
        app.WaitForAssertion(() => app.Find(".k-window tbody tr input[type=checkbox]").Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());

        app.WaitForAssertion(() => Assert.Contains("Η δημιουργία των εγγραφών ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // After the success message the evaluation's table must list the employee by surname, and
        // by code below.
        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Find("tbody").TextContent), Wait);
        Assert.Contains("E001", app.Find("tbody").TextContent);
    }

    [Fact]
    public async Task A_scoring_run_shows_the_employees_added_under_the_position_type_chosen()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", Kodikos = "E001", KatastasiErgazomenou = 1 });
        var run = await ctx.Store("Moriodotiseis", new { Perigrafi = "Προκήρυξη Τμηματαρχών", Katastasi = 1 });
        var app = ProsopikoScreens.Open(ctx, $"/Moriodotiseis/Edit/{run["Id"]}/");

        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Προσθήκη Εργαζομένων")).Click(), Wait);
        // The Τμήμα checkbox in the window is the position type chosen for the employees being
        // added.
        app.WaitForAssertion(() => app.FindAll(".k-window label").First(l => l.TextContent == "Τμήμα").ParentElement!.QuerySelector("input[type=checkbox]")!.Change(true), Wait);
        app.WaitForAssertion(() => app.Find(".k-window tbody tr input[type=checkbox]").Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Ολοκλήρωση Επιλογής")).Click());
        // The window has to close before the tabs below it are used.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".k-window")), Wait);
        // The Τμήμα tab lists the entries added under that type.
        await app.InvokeAsync(() => app.FindAll("a.k-link").First(a => a.TextContent.Trim() == "Τμήμα").Click());

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Find(".k-tabstrip-content tbody").TextContent), Wait);

        // The entry is deleted from the run.
        await app.InvokeAsync(() => app.Find(".k-tabstrip-content tbody button.btn-outline-danger").Click());
        // The confirmation dialog's success button completes the deletion; it is clicked inside a
        // wait since the dialog renders after the click.
        app.WaitForAssertion(() => app.Find(".k-dialog-buttongroup .btn-success").Click(), Wait);
        app.WaitForAssertion(() => Assert.DoesNotContain("Παπαδόπουλος", app.Find(".k-tabstrip-content tbody").TextContent), Wait);
    }

    [Fact]
    public async Task The_employee_card_placements_tab_lists_the_employees_schedules_and_makes_a_time_keeping_card()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Onoma = "Μαρία", Kodikos = "E002", Katastasi = 1 });
        // The schedule is stored with an empty Vardies array, and the employee is linked to it
        // from a start date.
        var orario = await ctx.Store("Orario", new { Perigrafi = "Πρωινό 07:00-15:00", EidosOrariou = 3, Vardies = Array.Empty<object>() });
        await ctx.Store("ErgazomenosOrario", new { ErgazomenosId = ergazomenos["Id"], OrarioId = orario["Id"], Apo = new DateTime(2026, 1, 1) });

        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");
        // The placements tab is clicked inside the wait, so it is retried until the card's tab
        // strip exists.
        app.WaitForAssertion(() => app.FindAll("a.k-link").First(a => a.TextContent.Contains("Τοποθετήσεις")).Click(), Wait);

        app.WaitForAssertion(() => Assert.Contains("Πρωινό 07:00-15:00", app.Find(".k-tabstrip-content").TextContent), Wait);
        // The link's start date is shown day/month/year in the tab.
        Assert.Contains("01/01/2026", app.Find(".k-tabstrip-content").TextContent);

        // The card is found again on each call by its heading; Single throws if that heading is
        // missing or shown more than once.
        AngleSharp.Dom.IElement Kartes() => app.FindAll("h4").Single(h => h.TextContent.Contains("Κάρτες Ωρομέτρησης")).Closest(".card")!;
        // The grid's add button opens an editable row in the cards grid.
        Kartes().QuerySelector("button.k-grid-add")!.Click();
        // The new row's text input takes the card number once it has rendered.
        app.WaitForAssertion(() => Kartes().QuerySelector("tbody input[type=text]")!.Change("1001"), Wait);
        Kartes().QuerySelector("button.k-grid-save")!.Click();
        app.WaitForAssertion(() => Assert.Contains("1001", Kartes().QuerySelector("tbody")!.TextContent), Wait);
        app.WaitForAssertion(() => Assert.Contains("Η δημιουργία της εγγραφής ολοκληρώθηκε με επιτυχία", app.Markup), Wait);
        // No error text may appear alongside the success message.
        Assert.DoesNotContain("Σφάλμα", app.Markup);
    }

    [Fact]
    public async Task An_ergani_file_is_loaded_and_its_changes_saved()
    {
        await using var ctx = await HrisContext.Start();
        // Ergazomenoi is stored as an empty array, so the file loads with no employees.
        var stored = await ctx.Store("ArcheiaErgani", new { Perigrafi = "Αρχείο Ε3", TyposArcheiouErgani = 3, Ergazomenoi = Array.Empty<object>() });

        var app = ctx.RenderApp($"/ArcheiaErgani/{stored["Id"]}/");
        // The description field is found by its value once the file has loaded.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("input.form-control"), i => i.GetAttribute("value") == "Αρχείο Ε3"), Wait);
        await app.InvokeAsync(() => app.FindAll("input.form-control").First(i => i.GetAttribute("value") == "Αρχείο Ε3").Change("Αρχείο Ε3 Ιανουαρίου"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // GetById is polled until the changed description appears, so the saved record is what is
        // checked.
        Assert.Contains("Αρχείο Ε3 Ιανουαρίου", await Stored(ctx, $"api/ArcheiaErgani/GetById/{stored["Id"]}", "Αρχείο Ε3 Ιανουαρίου"));
    }

    /// <summary>
    /// What the stand-in answers at the route once it holds the text (or after the wait).
    /// </summary>
    private static async Task<string> Stored(HrisContext ctx, string route, string text)
    {
        // The loop needs an answer that lacks the text to begin, so at least one request is always
        // made.
        var answer = "";
        // Up to 50 tries, each 200 ms apart and before its request, give about ten seconds in all.
        for (var i = 0; i < 50 && !answer.Contains(text); i++)
        {
            await Task.Delay(200);
            answer = await ctx.BackEndClient.GetStringAsync(route);
        }
        // If the text never shows, the last answer is returned and the caller's Assert.Contains
        // fails on it.
        return answer;
    }

    [Fact]
    public async Task The_employee_preview_shows_the_stored_employee()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Onoma = "Νίκος", Eponimo = "Παπαδόπουλος", Afm = "123456789" });

        var app = ctx.RenderApp($"/Ergazomenos/Preview/{stored["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("123456789", app.Markup), Wait);
        // The profile heading joins the stored name and surname.
        Assert.Contains("Προφίλ: Νίκος Παπαδόπουλος", app.Markup);

        // The back arrow leads to the employee list.
        var back = app.Find("a:has(i.fa-long-arrow-alt-left)").GetAttribute("href")!;
        // bUnit does not follow an anchor's href on click, so the test navigates to it through the
        // NavigationManager.
        await app.InvokeAsync(() => ctx.Services.GetRequiredService<Microsoft.AspNetCore.Components.NavigationManager>().NavigateTo(back));
        // A link to the create route marks the employee list screen.
        app.WaitForAssertion(() => Assert.NotNull(app.Find("a[href='/Ergazomenos/Create']")), Wait);
    }
}

/// <summary>
/// Rules the staff screens hold.
/// </summary>
public class ErgazomenoiRulesTests
{
    [Fact]
    public void An_ergani_file_needs_a_type_and_a_description()
    {
        // The validator is built and run directly, with nothing rendered.
        var validator = new FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Validators.ErganiArcheioValidator();

        // A DTO with no fields set must fail on exactly the type and the description.
        var empty = validator.Validate(new FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.ErganiArcheioDetailDto());
        var filled = validator.Validate(new FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.ErganiArcheioDetailDto
        {
            TyposArcheiouErgani = FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel.TyposArcheiouErgani.E3, Perigrafi = "Αναγγελίες",
        });

        // The property names must match in this order, with no other errors.
        Assert.Equal(new[] { "TyposArcheiouErgani", "Perigrafi" }, empty.Errors.Select(e => e.PropertyName));
        // With a type and a description set, the DTO passes.
        Assert.True(filled.IsValid);
    }
}
