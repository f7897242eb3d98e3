/*
 * Exercises the payroll app's employee screens against the test back end. These cover the employee
 * list with deletion, the employee card with its validation, family members, contracts, contract
 * details and calculation parameters, the payroll items tab, creating a new employee, and the user
 * profile. Each screen test starts a signed-in HrisContext, stores records through Store, renders
 * the app at the screen's route and drives it through the DOM. It then reads the back end to see
 * what was saved, polling every 200 ms for up to 150 reads where the save finishes asynchronously.
 * One theory checks MisthodosiaSymvaseisStateService's grade-decision check without rendering.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Tests.HrisApp;
using Newtonsoft.Json.Linq;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The payroll's employee screens: the list, the employee card and the profile.
/// </summary>
public class ErgazomenoiTests
{
    /// <summary>
    /// Upper bound for retried lookups; the 150-read polling loops below, at 200 ms each, also span
    /// about 30 seconds.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    [Fact]
    public async Task The_list_shows_the_stored_employees_and_deletes_one()
    {
        await using var ctx = await HrisContext.Start();
        // A single employee is stored, so the only delete button in the list body belongs to it.
        await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", Kodikos = "E01", KatastasiErgazomenou = 1 });

        var app = ctx.RenderApp("/m/Ergazomenoi");
        app.WaitForAssertion(() => Assert.Contains("Παπαδοπούλου", app.Find("tbody").TextContent), Wait);
        // The first danger button in the list body is that employee's delete button.
        await app.InvokeAsync(() => app.Find("tbody button.btn-outline-danger").Click());
        // Confirms the delete with the dialog's success button.
        await app.InvokeAsync(() => app.Find(".k-dialog-buttongroup button.btn-success").Click());

        app.WaitForAssertion(() => Assert.DoesNotContain("Παπαδοπούλου", app.Find("tbody").TextContent), Wait);
        // The back end must hold no employee at all, not just a list that no longer shows one.
        Assert.Empty(JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/ErgazomenosProsopiko/GetAll")));
    }

    [Fact]
    public async Task The_card_shows_the_stored_employee_saves_what_was_entered_and_then_refuses_an_empty_surname()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", Kodikos = "E01", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        // The heading shows Επεξεργασία (edit) followed by first name and surname once the
        // employee has loaded.
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία : Μαρία Παπαδοπούλου", app.Markup), Wait);
        // Input finds the field by its label, here the father's name.
        await app.InvokeAsync(() => Input(app, "Όνομα Πατρός").Change("Γεώργιος"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "ΑΠΟΘΗΚΕΥΣΗ").Click());

        var saved = "";
        // Polls GetById until the saved record carries the entered value. The delay sits in the
        // loop's step, so the first read is immediate, and 150 reads span about 30 seconds.
        for (var i = 0; i < 150 && !saved.Contains("Γεώργιος"); i++, await Task.Delay(200))
            saved = await ctx.BackEndClient.GetStringAsync($"api/ErgazomenosProsopiko/GetById/{stored["Id"]}");
        // The entered value must be saved in OnomaPatros specifically.
        Assert.Equal("Γεώργιος", (string)JObject.Parse(saved)["OnomaPatros"]);

        // Clears the surname and saves again; the card must refuse this save.
        await app.InvokeAsync(() => Input(app, "Επώνυμο").Change(""));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "ΑΠΟΘΗΚΕΥΣΗ").Click());
        // The surname's required-field message must be among the validation messages.
        app.WaitForAssertion(() => Assert.Contains("Το πεδίο 'Επώνυμο' είναι υποχρεωτικό.", app.FindAll(".validation-message").Select(m => m.TextContent)), Wait);
        // The back end still holds the old surname, so the refused save changed nothing stored.
        Assert.Equal("Παπαδοπούλου", (string)JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/ErgazomenosProsopiko/GetById/{stored["Id"]}"))["Eponimo"]);
    }

    [Fact]
    public async Task The_card_reloaded_after_a_contract_change_refuses_an_empty_surname()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", Kodikos = "E01", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία : Μαρία Παπαδοπούλου", app.Markup), Wait);
        // Reaches the card component so the test can watch its model and trigger a contract change
        // directly.
        var card = app.FindComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi.ErgazomenosDetail>().Instance;
        var loaded = card.Model;
        // Signals a contract change through the card's contracts state service.
        await app.InvokeAsync(() => card.SymvaseisStateService.OnSymvasiStateChanged());
        // A new model instance shows the card reloaded, so the validation check below runs against
        // the reloaded model.
        app.WaitForAssertion(() => Assert.NotSame(loaded, card.Model), Wait);

        await app.InvokeAsync(() => Input(app, "Επώνυμο").Change(""));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "ΑΠΟΘΗΚΕΥΣΗ").Click());
        app.WaitForAssertion(() => Assert.Contains("Το πεδίο 'Επώνυμο' είναι υποχρεωτικό.", app.FindAll(".validation-message").Select(m => m.TextContent)), Wait);
        Assert.Equal("Παπαδοπούλου", (string)JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/ErgazomenosProsopiko/GetById/{stored["Id"]}"))["Eponimo"]);
    }

    [Fact]
    public async Task A_new_child_deleted_before_saving_leaves_the_new_spouse_to_be_saved_from_the_family_tab_opened_early()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        // The family tab is opened in the render that first shows the card, before the card has
        // asked for the employee's documents.
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Οικογένεια").Click(), Wait);
        // Finds a section by the text of its h5 heading span; it is queried anew each time because
        // the tab re-renders.
        Func<string, AngleSharp.Dom.IElement> section = name => app.FindAll("section").First(s => s.QuerySelector("h5 span")?.TextContent == name);
        // Adds a new child, then a new spouse, each through the first button of its section.
        foreach (var name in new[] { "Τέκνα", "Σύζυγοι" })
            app.WaitForAssertion(() => section(name).QuerySelector("button")!.Click(), Wait);
        // Deletes the unsaved child with its danger button and confirms the delete.
        await app.InvokeAsync(() => section("Τέκνα").QuerySelector("button.btn-danger")!.Click());
        await app.InvokeAsync(() => app.Find(".k-dialog-buttongroup button.btn-success").Click());
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "ΑΠΟΘΗΚΕΥΣΗ").Click());

        var saved = "";
        // Polls until the saved employee includes a family member's kind.
        for (var i = 0; i < 150 && !saved.Contains("EidosMelous"); i++, await Task.Delay(200))
            saved = await ctx.BackEndClient.GetStringAsync($"api/ErgazomenosProsopiko/GetById/{stored["Id"]}");
        // Meloi must hold exactly one member, of kind 2: the deleted child is gone and the other
        // new member was saved.
        Assert.Equal(2, (int)JObject.Parse(saved)["Meloi"]!.Single()["EidosMelous"]!);
    }

    [Fact]
    public async Task The_card_lists_the_employees_contracts_and_opens_one()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });
        var eidos = await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        // Stores a contract of that kind with one detail row, linked to the employee.
        await ctx.Store("Symvasi", new { ErgazomenosId = stored["Id"], EidosSymvasisId = eidos["Id"], Apo = new DateTime(2020, 1, 1), StoicheiaSymvasis = new[] { new { Apo = new DateTime(2020, 1, 1) } } });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία : Μαρία Παπαδοπούλου", app.Markup), Wait);
        // Switches to the contracts tab (Συμβάσεις).
        await app.InvokeAsync(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Συμβάσεις").Click());
        // The contracts tab lists the contract by its kind's description.
        app.WaitForAssertion(() => Assert.Contains("Αορίστου χρόνου", app.Find(".k-tabstrip-content-item").TextContent), Wait);
        // The info outline button opens the contract.
        await app.InvokeAsync(() => app.Find(".k-tabstrip-content-item button.btn-outline-info").Click());

        // The contract's edit window must open, along with its payroll calculation parameters
        // section.
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία Σύμβασης", app.Markup), Wait);
        Assert.Contains("Παράμετροι Υπολογισμού Μισθοδοσίας", app.Markup);
    }

    [Fact]
    public async Task A_contract_detail_is_added_on_the_card_with_its_branch_and_speciality()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });
        var tomeas = await ctx.Store("Tomeas", new { Perigrafi = "Τομέας Υγείας" });
        var klados = await ctx.Store("Klados", new { Perigrafi = "ΠΕ Ιατρών", TomeasId = tomeas["Id"] });
        // Stores a sector, a branch under it and a speciality under that branch, linked through
        // their Ids.
        var eidikotita = await ctx.Store("Eidikotita", new { Perigrafi = "Παθολογίας", KladosId = klados["Id"] });
        // The contract starts with no details, so the one found after saving is the one added
        // here.
        var symvasi = await ctx.Store("Symvasi", new { ErgazomenosId = stored["Id"], EidosSymvasisPerigrafi = "Αορίστου χρόνου", Apo = new DateTime(2020, 1, 1), StoicheiaSymvasis = Array.Empty<object>() });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Συμβάσεις").Click(), Wait);
        app.WaitForAssertion(() => app.Find(".k-tabstrip-content-item button.btn-outline-info").Click(), Wait);
        // Προσθήκη (add) in the contract window starts a new detail.
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη").Click(), Wait);
        // Picks sector, branch and speciality in that order, each by opening its list and pressing
        // the item that contains the text.
        foreach (var (label, text) in new[] { ("Τομέας", "Τομέας Υγείας"), ("Κλάδος", "ΠΕ Ιατρών"), ("Ειδικότητα", "Παθολογίας") })
        {
            app.WaitForAssertion(() => Prosopiko.ProsopikoScreens.OpenList(app, label), Wait);
            app.WaitForAssertion(() => app.FindAll("li.k-list-item").First(l => l.TextContent.Contains(text)).MouseDown(), Wait);
        }
        // Επιλογή (select) accepts the picks, and the window's table must then show the
        // speciality.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Επιλογή").Click());
        app.WaitForAssertion(() => Assert.Contains("Παθολογίας", app.Find(".k-window table").TextContent), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        var saved = "";
        // Polls the contract until its saved details include EidikotitaId.
        for (var i = 0; i < 150 && !saved.Contains("EidikotitaId"); i++, await Task.Delay(200))
            saved = await ctx.BackEndClient.GetStringAsync($"api/Symvasi/GetById/{symvasi["Id"]}");
        // The single detail must carry the stored speciality's Id.
        Assert.Equal((int)eidikotita["Id"]!, (int)JObject.Parse(saved)["StoicheiaSymvasis"]!.Single()["EidikotitaId"]!);
    }

    [Fact]
    public async Task The_draft_calculation_of_the_payroll_items_tab_opens_and_closes()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });
        var eidos = await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        // A payroll kind is stored so the payroll items tab has one to pick.
        await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική" });
        await ctx.Store("Symvasi", new { ErgazomenosId = stored["Id"], EidosSymvasisId = eidos["Id"], Apo = new DateTime(2020, 1, 1), StoicheiaSymvasis = new[] { new { Apo = new DateTime(2020, 1, 1) } } });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Συμβάσεις").Click(), Wait);
        // Waiting for the contract in the contracts tab makes sure contracts have loaded before
        // switching tabs.
        app.WaitForAssertion(() => Assert.Contains("Αορίστου χρόνου", app.Find(".k-tabstrip-content-item").TextContent), Wait);
        await app.InvokeAsync(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Στοιχεία Μισθοδοσίας").Click());
        // The calculator opens the draft once the tab has picked the contract and the payroll kind.
        app.WaitForAssertion(() => Assert.Contains("Τακτική", app.Find(".k-tabstrip-content-item").InnerHtml), Wait);
        // The calculator button is found by its fa-calculator icon.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.QuerySelector("i.fa-calculator") != null).Click());
        // The window must open with the draft calculation title (Πρόχειρος Υπολογισμός).
        app.WaitForAssertion(() => Assert.Contains("Πρόχειρος Υπολογισμός", app.Find(".k-window").TextContent), Wait);
        // The draft has finished loading once no loader container remains in the window.
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".k-window .k-loader-container")), Wait);

        // Closes the window through its Close button; afterwards no window may remain.
        await app.InvokeAsync(() => app.Find(".k-window button[title=Close]").Click());
        app.WaitForAssertion(() => Assert.Empty(app.FindAll(".k-window")), Wait);
    }

    [Fact]
    public async Task The_payroll_items_tab_opens_while_no_payroll_kind_is_stored()
    {
        await using var ctx = await HrisContext.Start();
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });
        var eidos = await ctx.Store("EidosSymvasisMisthodosia", new { Perigrafi = "Αορίστου χρόνου" });
        // No payroll kind is stored and the contract has no details, which is the case this test
        // covers.
        await ctx.Store("Symvasi", new { ErgazomenosId = stored["Id"], EidosSymvasisId = eidos["Id"], Apo = new DateTime(2020, 1, 1), StoicheiaSymvasis = Array.Empty<object>() });

        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Συμβάσεις").Click(), Wait);
        app.WaitForAssertion(() => Assert.Contains("Αορίστου χρόνου", app.Find(".k-tabstrip-content-item").TextContent), Wait);
        // The payroll items tab must still open and show the contract with no payroll kind to
        // pick.
        await app.InvokeAsync(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Στοιχεία Μισθοδοσίας").Click());
        // The tab shows the employee's contract once it has loaded.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".k-tabstrip-content-item").Where(t => t.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ ΣΤΟΙΧΕΙΩΝ ΜΙΣΘΟΔΟΣΙΑΣ"))
            .SelectMany(t => t.QuerySelectorAll(".k-combobox input")), i => (i.GetAttribute("value") ?? "").Contains("Αορίστου χρόνου")), Wait);
    }

    [Fact]
    public async Task A_contracts_calculation_parameters_keep_the_group_and_base_salary_source_picked()
    {
        await using var ctx = await HrisContext.Start();
        // A calculation group is stored for the parameters to pick.
        await ctx.Store("OmadaYpologismouMisthodosias", new { Perigrafi = "Ομάδα Α" });
        var stored = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", ImerominiaAnalipsisKathikontwn = new DateTime(2020, 1, 1) });
        await ctx.Store("Symvasi", new { ErgazomenosId = stored["Id"], EidosSymvasisPerigrafi = "Αορίστου χρόνου", Apo = new DateTime(2020, 1, 1), StoicheiaSymvasis = new[] { new { Apo = new DateTime(2020, 1, 1) } } });
        var app = ctx.RenderApp($"/m/Ergazomenos/{stored["Id"]}/");
        app.WaitForAssertion(() => app.FindAll(".k-tabstrip-items .k-link").First(t => t.TextContent.Trim() == "Συμβάσεις").Click(), Wait);
        // Opens the contract and then its calculation parameters tab; this runs again after the
        // window has been closed.
        void OpenParametroi()
        {
            app.WaitForAssertion(() => app.Find(".k-tabstrip-content-item button.btn-outline-info").Click(), Wait);
            app.WaitForAssertion(() => app.FindAll(".k-link").First(t => t.TextContent.Trim() == "Παράμετροι Υπολογισμού Μισθοδοσίας").Click(), Wait);
        }
        // Reads the value shown in the combobox under a label, which is what was picked.
        string Picked(string label) => app.FindAll("label").First(l => l.TextContent == label).ParentElement!.QuerySelector(".k-combobox input")!.GetAttribute("value");

        OpenParametroi();
        // Adds a parameters row in the open window.
        app.WaitForAssertion(() => app.FindAll(".k-window button").First(b => b.TextContent.Trim() == "Προσθήκη").Click(), Wait);
        // Picks the stored group and the Ελεύθερος base salary source by exact item text.
        foreach (var (label, text) in new[] { ("Ομάδα Υπολογισμού Μισθοδοσίας", "Ομάδα Α"), ("Προέλευση Βασικού Μισθού", "Ελεύθερος") })
        {
            app.WaitForAssertion(() => Prosopiko.ProsopikoScreens.OpenList(app, label), Wait);
            app.WaitForAssertion(() => app.FindAll("li.k-list-item").First(li => li.TextContent == text).MouseDown(), Wait);
        }
        // The save button is the mx-2 button that holds the fa-save icon.
        await app.InvokeAsync(() => app.Find("button.mx-2:has(i.fa-save)").Click());
        // Waits for the creation message (Η δημιουργία ολοκληρώθηκε).
        app.WaitForAssertion(() => Assert.Contains("Η δημιουργία ολοκληρώθηκε", app.Markup), Wait);
        // The window is closed once the save has reloaded the contracts: one reopened before that shows the contract as it was.
        var symvaseis = app.FindComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis.SymvaseisMisthodosiasList>().Instance.SymvaseisStateService;
        // Waits on the state service itself: loading has finished and the single contract now
        // holds parameters.
        app.WaitForAssertion(() => Assert.True(!symvaseis.IsLoadingSymvaseis && symvaseis.Symvaseis.Single().ParametroiYpologismouMisthodosias.Any()), Wait);

        // Closes the contract window through its actions button.
        await app.InvokeAsync(() => app.Find(".k-window-actions button").Click());
        OpenParametroi();
        // After reopening, both comboboxes must show the values saved before.
        app.WaitForAssertion(() => Assert.Equal(("Ομάδα Α", "Ελεύθερος"), (Picked("Ομάδα Υπολογισμού Μισθοδοσίας"), Picked("Προέλευση Βασικού Μισθού"))), Wait);
    }

    [Fact]
    public async Task A_new_employee_is_created_from_what_was_entered_and_opens_at_its_address()
    {
        await using var ctx = await HrisContext.Start();
        // The navigation manager is needed to read the address the app moves to after saving.
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        // Opens the create form from the home page, so the app has its user and options before the
        // form loads.
        var app = OpenFromHome(ctx, "/m/Ergazomenos/Create");
        // The father's name label shows that the empty form has rendered.
        app.WaitForAssertion(() => Assert.Contains("Όνομα Πατρός", app.Markup), Wait);
        await app.InvokeAsync(() => Input(app, "Επώνυμο").Change("Νικολάου"));
        await app.InvokeAsync(() => Input(app, "Όνομα").Change("Ελένη"));
        // The hire date field is given its value in year-month-day form.
        await app.InvokeAsync(() => Input(app, "Ημ. Αν/ψης Καθηκόντων").Change("2020-01-01"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "ΑΠΟΘΗΚΕΥΣΗ").Click());

        // After saving, the app must move to the new employee's address. The pattern needs a
        // positive number at the end, so an address ending in Create or 0 fails.
        app.WaitForAssertion(() => Assert.Matches(@"/m/Ergazomenos/[1-9]\d*$", navigation.Uri), Wait);
        // Single requires exactly one stored employee, and it must carry the surname entered.
        var stored = (JObject)JArray.Parse(await ctx.BackEndClient.GetStringAsync("api/ErgazomenosProsopiko/GetAll")).Single();
        Assert.Equal("Νικολάου", (string)stored["Eponimo"]);
    }

    [Fact]
    public async Task The_profile_opened_at_its_address_warns_a_user_without_an_employee()
    {
        await using var ctx = await HrisContext.Start();

        // With no employee stored, the profile must show the warning that the user has no linked
        // ErgazomenosId.
        var app = ctx.RenderApp("/m/profile");

        app.WaitForAssertion(() => Assert.Contains("Ο Χρήστης δεν έχει συσχετισμένο ErgazomenosId.", app.Markup), Wait);
    }

    [Fact]
    public async Task The_profile_opened_at_its_address_shows_the_employee_the_user_is_linked_to()
    {
        await using var ctx = await HrisContext.Start();
        // The only stored employee, which the profile is expected to show as the user's.
        await ctx.Store("ErgazomenosProsopiko", new { Onoma = "Μαρία", Eponimo = "Παπαδοπούλου", Afm = "123456789" });

        var app = ctx.RenderApp("/m/profile");

        app.WaitForAssertion(() => Assert.Contains("Προφίλ: Μαρία Παπαδοπούλου", app.Markup), Wait);
        // The warning must be absent once the profile shows the employee.
        Assert.DoesNotContain("δεν έχει συσχετισμένο", app.Markup);
    }

    [Theory]
    [InlineData(false, 2025, true)]  // no decision used in payroll yet: any loaded one is pending
    [InlineData(true, 2025, true)]   // one newer than the last used: pending
    [InlineData(true, 2023, false)]  // only older ones unused: nothing pending
    public void A_grade_decision_newer_than_the_last_used_one_is_pending(bool oneUsed, int unusedYear, bool pending)
    {
        // Only the view data is a real object; the other constructor arguments are null, and the
        // test relies on the check running on KlimakiaApofaseis alone.
        var service = new MisthodosiaSymvaseisStateService(new SymvaseisComponentsViewData(), null, null, null, null, null, null, null, null, null, null, null)
        {
            KlimakiaApofaseis =
            [
                new KlimakioApofasiDto { Id = 1, ImerominiaIschyos = new DateTime(2024, 1, 1), ChrisiStiMisthodosia = oneUsed },
                new KlimakioApofasiDto { Id = 2, ImerominiaIschyos = new DateTime(unusedYear, 1, 1) },
            ]
        };

        // Decision 1 may be used in payroll; decision 2 never is. With decision 1 used, decision 2
        // is pending only if it takes effect later: a year later means pending, a year earlier
        // does not. With neither used, decision 2 counts as pending.
        service.CheckForErrorsMisthodosia();

        Assert.Equal(pending, service.HasMiEnergopoiimenesApoFaseisKlimakiou);
    }

    /// <summary>
    /// Opens the route from the home page, as the menu does, once the app holds the user and its options.
    /// </summary>
    private static IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> OpenFromHome(HrisContext ctx, string route)
    {
        // Renders the app at the home route first.
        var app = ctx.RenderApp();
        var state = ctx.Services.GetRequiredService<IMisthodosiaAppStateService>();
        // Waits until the app state service holds both the user and the payroll options.
        app.WaitForAssertion(() => Assert.True(state.User != null && state.MisthodosiaFrontEndOptions != null), Wait);
        // Navigates on the renderer's dispatcher, and Wait blocks until that call has finished, so
        // the caller starts from the new route.
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo(route)).Wait();
        return app;
    }

    /// <summary>
    /// Compares label text trimmed and without a trailing asterisk, so "Επώνυμο *" matches
    /// "Επώνυμο". The input is taken from the label's parent, and First throws when no label
    /// matches.
    /// </summary>
    private static AngleSharp.Dom.IElement Input(IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, string label) =>
        app.FindAll("label").First(l => l.TextContent.Trim().TrimEnd('*').Trim() == label).ParentElement.QuerySelector("input");
}
