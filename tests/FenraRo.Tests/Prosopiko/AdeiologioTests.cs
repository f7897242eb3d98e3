/*
 * Drives the staff app's leave screens end to end with bUnit. Each test starts its own
 * HrisContext, seeds records into its back end with Store, opens a route with
 * ProsopikoScreens.Open or RenderApp, and then acts on the rendered markup. Content arrives
 * asynchronously, so every lookup or click on something that may still be loading sits inside
 * WaitForAssertion, which retries it for up to 30 seconds. Saved values are checked by reading
 * them back from the back end through BackEndClient, polling until they appear. The last test
 * calls the state-to-colour and state-to-icon mapping of AdeiesUtils directly, with no app at all.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.Tests.HrisApp;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The leave book: the list of leave requests and a request opened from it and saved.
/// </summary>
public class AdeiologioTests
{
    /// <summary>
    /// The request is found in the list by its period text, then opened by navigating to its form;
    /// a comment is typed and saved, and the stored request is polled until it holds that comment.
    /// </summary>
    [Fact]
    public async Task A_pending_request_shows_in_the_leave_book_and_its_comment_is_saved()
    {
        // Each test makes its own context, and await using disposes it when the test ends, even if
        // an assertion throws.
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var eidos = await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Κανονική Άδεια", IsEnergi = true });
        // The employee's custom policy carries the schedule text that the form shows once it has
        // loaded the employee's data, so the test can wait on that text.
        await ctx.Store("ErgazomenosCustomPolicies", new { ErgazomenosId = ergazomenos["Id"], OrarioId = 1, OrarioPerigrafi = "Πρωινό 07:00-15:00" });
        // PerigrafiDiastimataAdeias holds the exact text the list row is later searched for; the
        // period in DiastimataAdeias is there for the form.
        var aitisi = await ctx.Store("Adeia/AitisiAdeias", new
        {
            ErgazomenosId = ergazomenos["Id"], Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", KatastasiAitisis = KatastasiAitisis.Ekkremis,
            CreationTime = new DateTime(2026, 3, 2, 9, 0, 0),
            DiastimataAdeias = new[] { new { Id = 50, EidosAdeiasId = eidos["Id"], EidosAdeiasPerigrafi = "Κανονική Άδεια", Apo = new DateTime(2026, 3, 10), Eos = new DateTime(2026, 3, 12), Diarkeia = 3 } },
            PerigrafiDiastimataAdeias = new[] { "10/03/2026 - 12/03/2026 Κανονική Άδεια" }
        });

        // Opens the list first, so the request is known to be listed before its form is opened.
        var app = ProsopikoScreens.Open(ctx, "/adeiologio");
        app.WaitForAssertion(() => Assert.Contains("10/03/2026 - 12/03/2026 Κανονική Άδεια", app.Markup), TimeSpan.FromSeconds(30));

        // NavigateTo runs through InvokeAsync so that it happens on the renderer's dispatcher; the
        // task is not awaited, and the next WaitForAssertion waits for the form instead.
        app.InvokeAsync(() => ctx.Services.GetRequiredService<NavigationManager>().NavigateTo($"/Adeiologio/AitisiAdeias/{aitisi["Id"]}"));
        // The schedule text appears only after the form has loaded the request's employee, so this
        // marks the point where the form is ready to edit.
        app.WaitForAssertion(() => Assert.Contains("Πρωινό 07:00-15:00", app.Markup), TimeSpan.FromSeconds(30));
        // Find throws until the textarea exists, and WaitForAssertion retries the whole lambda, so
        // the find and the change are repeated together until both succeed.
        app.WaitForAssertion(() => app.Find("textarea").Change("Για οικογενειακούς λόγους"), TimeSpan.FromSeconds(30));
        // The fragment matches the save button's label; Single throws if no primary button matches
        // or if more than one does.
        app.FindAll("button.btn-primary").Single(b => b.TextContent.Contains("θήκευση")).Click();

        // Starts empty so the loop below makes at least one read.
        var saved = "";
        // Reads up to 50 times, 100 ms apart (about 5 seconds), and stops as soon as the comment
        // reads back; the delay is in the increment, so it runs only after a read that failed.
        for (var i = 0; i < 50 && saved != "Για οικογενειακούς λόγους"; i++, await Task.Delay(100))
            saved = (string)JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/Adeia/AitisiAdeias/GetById/{aitisi["Id"]}"))["Scholio"];
        // If the loop ran out, this compares the last value read and reports what was actually
        // stored.
        Assert.Equal("Για οικογενειακούς λόγους", saved);
    }

    /// <summary>
    /// Ticks the sick-leave section's checkbox, picks a committee and its state from two lists,
    /// saves, and polls the back end until the committee is stored.
    /// </summary>
    [Fact]
    public async Task A_sick_leave_request_keeps_the_committee_and_its_state_picked()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        await ctx.Store("ErgazomenosCustomPolicies", new { ErgazomenosId = ergazomenos["Id"], OrarioId = 1, OrarioPerigrafi = "Πρωινό 07:00-15:00" });
        // The kind is flagged EinaiAnarotiki, and its period below carries
        // EidosAdeiasEinaiAnarotiki, which is what the committee section is tied to in this test.
        var eidos = await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Αναρρωτική Άδεια", IsEnergi = true, EinaiAnarotiki = true });
        var epitropi = await ctx.Store("YgeionomikiEpitropi", new { Perigrafi = "ΑΥΕ Πειραιά" });
        var aitisi = await ctx.Store("Adeia/AitisiAdeias", new
        {
            ErgazomenosId = ergazomenos["Id"], Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", KatastasiAitisis = KatastasiAitisis.Ekkremis,
            DiastimataAdeias = new[] { new { Id = 50, EidosAdeiasId = eidos["Id"], EidosAdeiasPerigrafi = "Αναρρωτική Άδεια", EidosAdeiasEinaiAnarotiki = true, Apo = new DateTime(2026, 3, 10), Eos = new DateTime(2026, 3, 12), Diarkeia = 3 } }
        });

        var app = ProsopikoScreens.Open(ctx, $"/Adeiologio/AitisiAdeias/{aitisi["Id"]}");
        // Ticking the checkbox inside the committee section shows the two lists that are picked
        // from next.
        app.WaitForAssertion(() => app.Find(".stoixeia-aitisis-section-ygeionomiki input[type=checkbox]").Change(true), TimeSpan.FromSeconds(30));
        // Each pair holds a field's label and the item to pick from that field's list.
        foreach (var (label, text) in new[] { ("Υγειονομική Επιτροπή", "ΑΥΕ Πειραιά"), ("Κατάσταση Υγειονομικής", "Εγκεκριμένη") })
        {
            // The section moves once the employee's limits arrive, so the list is opened and picked from at once.
            app.WaitForAssertion(() => { ProsopikoScreens.OpenList(app, label); app.FindAll("li.k-list-item").First(li => li.TextContent == text).MouseDown(); }, TimeSpan.FromSeconds(30));
        }
        // Saves once both items are picked; the button is taken to be there already, since the
        // lists it sits with have rendered.
        app.FindAll("button.btn-primary").Single(b => b.TextContent.Contains("θήκευση")).Click();

        JObject saved = null;
        // The test keeps polling while saved is still null (before the first read), the property
        // is missing, or it holds JSON null; it stops at 50 reads.
        for (var i = 0; i < 50 && saved?["YgeionomikiEpitropiId"]?.Type is null or JTokenType.Null; i++, await Task.Delay(100))
            saved = JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/Adeia/AitisiAdeias/GetById/{aitisi["Id"]}"));
        // Both values are compared as one tuple, so a failure shows the committee and the state
        // together; the casts to int need the back end to return both as numbers.
        Assert.Equal(((int)epitropi["Id"]!, (int)KatastasiYgeionomikisEpitropisAitisis.Egkekrimeni), ((int)saved["YgeionomikiEpitropiId"]!, (int)saved["KatastasiYgeionomikisEpitropis"]!));
    }

    /// <summary>
    /// The request is stored the way the form sends it, without PerigrafiDiastimataAdeias, and must
    /// still appear as a row in the list.
    /// </summary>
    [Fact]
    public async Task A_request_as_the_form_saves_it_shows_in_the_leave_book()
    {
        await using var ctx = await HrisContext.Start();
        // The form sends no period descriptions (the list's text of its periods).
        await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = 1, Eponimo = "Νικολάου", Onoma = "Ελένη", KatastasiAitisis = KatastasiAitisis.Nea, DiastimataAdeias = Array.Empty<object>() });

        var app = ProsopikoScreens.Open(ctx, "/adeiologio");
        // Searches tbody only, so a surname appearing elsewhere on the page cannot satisfy the
        // check.
        app.WaitForAssertion(() => Assert.Contains("Νικολάου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// Runs the approvals rebuild from the list's actions menu, then expects its success toast and
    /// the list to render its rows again.
    /// </summary>
    [Fact]
    public async Task Rebuilding_the_approvals_of_the_listed_requests_ends_with_its_toast_and_the_list_again()
    {
        await using var ctx = await HrisContext.Start();
        // Two pending requests are stored so that the list has more than one row for the rebuild
        // to act on.
        await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = 1, Eponimo = "Νικολάου", Onoma = "Ελένη", KatastasiAitisis = KatastasiAitisis.Ekkremis, DiastimataAdeias = Array.Empty<object>() });
        await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = 2, Eponimo = "Γεωργίου", Onoma = "Άννα", KatastasiAitisis = KatastasiAitisis.Ekkremis, DiastimataAdeias = Array.Empty<object>() });

        var app = ProsopikoScreens.Open(ctx, "/adeiologio");
        app.WaitForAssertion(() => Assert.Contains("Γεωργίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        // The actions menu opens on mouse enter rather than on click, so the test raises
        // onmouseenter, retrying until the menu item has rendered.
        app.WaitForAssertion(() => app.FindAll("li.k-menu-item").First(b => b.TextContent.Trim() == "ΕΝΕΡΓΕΙΕΣ").TriggerEvent("onmouseenter", new MouseEventArgs()), TimeSpan.FromSeconds(30));
        // The rebuild button exists only once the menu is open, so finding it is retried as well.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Contains("Αναδόμηση Εγκρίσεων Αδειών")).Click(), TimeSpan.FromSeconds(30));

        // The toast text marks that the action has finished.
        app.WaitForAssertion(() => Assert.Contains("Η ενέργεια εκτελέστηκε με επιτυχία", app.Markup), TimeSpan.FromSeconds(30));
        // Waiting for a stored request's surname in tbody shows that the list rendered again after
        // the action.
        app.WaitForAssertion(() => Assert.Contains("Γεωργίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// Deletes a request from its form after confirming, and checks that only the other request is
    /// left in the list.
    /// </summary>
    [Fact]
    public async Task A_request_deleted_on_its_form_leaves_the_leave_book()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Ελένη", KatastasiErgazomenou = 1 });
        // Without the employee's policy the form does not reach the point where the test acts.
        await ctx.Store("ErgazomenosCustomPolicies", new { ErgazomenosId = ergazomenos["Id"], OrarioId = 1, OrarioPerigrafi = "Πρωινό 07:00-15:00" });
        var aitisi = await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = ergazomenos["Id"], Eponimo = "Νικολάου", Onoma = "Ελένη", KatastasiAitisis = KatastasiAitisis.Nea, DiastimataAdeias = Array.Empty<object>() });
        // A second request that must survive the deletion; once it is seen in the list, the list
        // is known to have rendered.
        await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = 2, Eponimo = "Γεωργίου", Onoma = "Άννα", KatastasiAitisis = KatastasiAitisis.Nea, DiastimataAdeias = Array.Empty<object>() });

        var app = ProsopikoScreens.Open(ctx, $"/Adeiologio/AitisiAdeias/{aitisi["Id"]}");
        // Clicks Διαγραφή, which asks for confirmation; the Ναι button of that prompt is clicked
        // next.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Διαγραφή").Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), TimeSpan.FromSeconds(30));

        // This wait makes sure the list has rendered before the next check, so an absence is not
        // read from a page that is still empty.
        app.WaitForAssertion(() => Assert.Contains("Γεωργίου", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("Νικολάου", app.Find("tbody").TextContent);
    }

    /// <summary>
    /// A leave kind with a required template document makes the request's form show a card for that
    /// document; uploading a file there switches the card to show its document state.
    /// </summary>
    [Fact]
    public async Task The_document_a_leave_kind_requires_is_uploaded_on_the_request_and_shown()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Ελένη", KatastasiErgazomenou = 1 });
        await ctx.Store("ErgazomenosCustomPolicies", new { ErgazomenosId = ergazomenos["Id"], OrarioId = 1, OrarioPerigrafi = "Πρωινό 07:00-15:00" });
        var eidosEggrafou = await ctx.Store("EidosEggrafou", new { Perigrafi = "Βεβαίωση", DmsDomainType = new { Id = 1, Name = "Adeia" } });
        // Ypoxreotiko marks the template document as required; Id 0 lets the back end assign its
        // id.
        var eidos = await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Αιμοδοσίας", TyposAdeias = 1, EinaiEnergo = true,
            ProtypaEggrafa = new[] { new { Id = 0, Perigrafi = "Βεβαίωση αιμοδοσίας", EidosEggrafouId = eidosEggrafou["Id"], Ypoxreotiko = true } } });
        // One single-day period of this kind ties the request to the kind's required document.
        var aitisi = await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = ergazomenos["Id"], KatastasiAitisis = KatastasiAitisis.Nea,
            DiastimataAdeias = new[] { new { Id = 50, EidosAdeiasId = eidos["Id"], EidosAdeiasPerigrafi = "Αιμοδοσίας", Apo = new DateTime(2026, 3, 10), Eos = new DateTime(2026, 3, 10), Diarkeia = 1 } } });

        var app = ProsopikoScreens.Open(ctx, $"/Adeiologio/AitisiAdeias/{aitisi["Id"]}");
        // Declared outside the lambda so that the component found inside the retry can be used
        // after it.
        IRenderedComponent<Microsoft.AspNetCore.Components.Forms.InputFile> upload = null;
        app.WaitForAssertion(() => Assert.Contains("Βεβαίωση αιμοδοσίας", app.Markup), TimeSpan.FromSeconds(30));
        // The required document's card comes just before the other documents' (multiple) upload.
        app.WaitForAssertion(() => upload = app.FindComponents<Microsoft.AspNetCore.Components.Forms.InputFile>().TakeWhile(f => f.Instance.AdditionalAttributes?.ContainsKey("multiple") != true).Last(), TimeSpan.FromSeconds(30));
        // The file's content and name only need to satisfy the upload; the test checks the card's
        // change, not what the file holds.
        upload.UploadFiles(InputFileContent.CreateFromText("α", "vevaiosi.pdf"));

        // The card shows this label once the upload has been accepted.
        app.WaitForAssertion(() => Assert.Contains("Κατάσταση Εγγράφου", app.Markup), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// Submits a new request and confirms, checks that it is pending with today's submission date,
    /// then approves it and confirms again.
    /// </summary>
    [Fact]
    public async Task A_request_submitted_on_its_form_is_pending_with_its_submission_date_and_then_approved()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Ελένη", KatastasiErgazomenou = 1 });
        await ctx.Store("ErgazomenosCustomPolicies", new { ErgazomenosId = ergazomenos["Id"], OrarioId = 1, OrarioPerigrafi = "Πρωινό 07:00-15:00" });
        // A request in the Nea state, with no periods, is enough to offer the submit button.
        var aitisi = await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = ergazomenos["Id"], KatastasiAitisis = KatastasiAitisis.Nea, DiastimataAdeias = Array.Empty<object>() });

        var app = ProsopikoScreens.Open(ctx, $"/Adeiologio/AitisiAdeias/{aitisi["Id"]}");
        // Υποβολή asks for confirmation; the following Ναι click answers that prompt.
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Υποβολή").Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), TimeSpan.FromSeconds(30));

        // The card header shows the request's state, so pending there means the submission went
        // through.
        app.WaitForAssertion(() => Assert.Contains("Εκκρεμής", app.Find(".card-header").TextContent), TimeSpan.FromSeconds(30));
        // The notice that the request has not been submitted must be gone.
        Assert.DoesNotContain("δεν έχει Υποβληθεί", app.Markup);
        var stored = JObject.Parse(await ctx.BackEndClient.GetStringAsync($"api/Adeia/AitisiAdeias/GetById/{aitisi["Id"]}"));
        // The stored submission date must equal DateTime.Today, compared as a nullable DateTime.
        Assert.Equal(DateTime.Today, (DateTime?)stored["ImerominiaYpovolis"]);

        // Called without a retry because the header already shows the request as pending, so the
        // approve button has rendered.
        app.FindAll("button").First(b => b.TextContent.Trim() == "Έγκριση").Click();
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), TimeSpan.FromSeconds(30));
        app.WaitForAssertion(() => Assert.Contains("Εγκεκριμένη", app.Find(".card-header").TextContent), TimeSpan.FromSeconds(30));
    }

    /// <summary>
    /// Stores one limit for the current year and one for the year before; only the current year's
    /// limit may be listed.
    /// </summary>
    [Fact]
    public async Task The_leave_limits_list_shows_the_limits_of_its_year()
    {
        // The app runs in Greek (Program sets it); the list reads back its year's dates as Greek dates.
        System.Globalization.CultureInfo.CurrentCulture = System.Globalization.CultureInfo.CurrentUICulture = new System.Globalization.CultureInfo("el-GR");
        await using var ctx = await HrisContext.Start();
        // Taking the year from the clock keeps the two stored limits on either side of the list's
        // default year: for a year Y, one covers Y and the other Y−1.
        var year = DateTime.Now.Year;
        await ctx.Store("Adeia/OrioAdeias", new { ErgazomenosId = 1, Apo = new DateTime(year, 1, 1), Eos = new DateTime(year, 12, 31), Imeres = 20, Sxolia = "Όριο τρέχοντος έτους" });
        await ctx.Store("Adeia/OrioAdeias", new { ErgazomenosId = 1, Apo = new DateTime(year - 1, 1, 1), Eos = new DateTime(year - 1, 12, 31), Imeres = 20, Sxolia = "Όριο περσινού έτους" });

        var app = ProsopikoScreens.Open(ctx, "/Diaxeirisi/OrioAdeias");

        app.WaitForAssertion(() => Assert.Contains("Όριο τρέχοντος έτους", app.Markup), TimeSpan.FromSeconds(30));
        // The previous year's limit must not be listed.
        Assert.DoesNotContain("Όριο περσινού έτους", app.Markup);
    }

    /// <summary>
    /// Stores one limit for the employee and one for a different employee id, and expects only the
    /// employee's own limit on their page.
    /// </summary>
    [Fact]
    public async Task An_employees_limits_page_lists_the_limits_stored_for_that_employee()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var kanoniki = await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Κανονική Άδεια", IsEnergi = true });
        var anarrotiki = await ctx.Store("Adeia/EidosAdeias", new { Perigrafi = "Αναρρωτική Άδεια", IsEnergi = true });
        await ctx.Store("Adeia/OrioAdeias", new { ErgazomenosId = ergazomenos["Id"], EidosAdeiasId = kanoniki["Id"], Apo = new DateTime(2026, 1, 1), Eos = new DateTime(2026, 12, 31), Imeres = 25 });
        // The second limit belongs to an id 100 past the stored employee's, so it must be left out
        // by the per-employee filter.
        await ctx.Store("Adeia/OrioAdeias", new { ErgazomenosId = (int)ergazomenos["Id"]! + 100, EidosAdeiasId = anarrotiki["Id"], Apo = new DateTime(2026, 1, 1), Eos = new DateTime(2026, 12, 31), Imeres = 10 });

        // The route carries the employee's id, which is what the page filters by.
        var app = ProsopikoScreens.Open(ctx, $"/OriaKaiYpoloipaAdeionMou/{ergazomenos["Id"]}");

        app.WaitForAssertion(() => Assert.Contains("Κανονική Άδεια", app.Find("tbody").TextContent), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("Αναρρωτική Άδεια", app.Find("tbody").TextContent);
    }

    /// <summary>
    /// Opens the employee's card, switches to the leave tab, and expects only that employee's
    /// request, identified by its creation date.
    /// </summary>
    [Fact]
    public async Task The_employee_cards_leave_tab_lists_that_employees_requests()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδοπούλου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = ergazomenos["Id"], CreationTime = new DateTime(2026, 3, 2), DiastimataAdeias = Array.Empty<object>() });
        // The other request's employee id is offset by 100 and its creation date is different, so
        // listing it would show up as an extra date in the tab.
        await ctx.Store("Adeia/AitisiAdeias", new { ErgazomenosId = (int)ergazomenos["Id"]! + 100, CreationTime = new DateTime(2026, 4, 5), DiastimataAdeias = Array.Empty<object>() });

        // Opened with RenderApp rather than ProsopikoScreens.Open; the route ends in a slash.
        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");
        // The tab link is retried until the card has rendered its tabs.
        app.WaitForAssertion(() => app.FindAll("a.k-link").First(a => a.TextContent.Trim() == "Άδειες").Click(), TimeSpan.FromSeconds(30));

        // The creation date is looked for in day/month/year form inside the tab's content only.
        app.WaitForAssertion(() => Assert.Contains("02/03/2026", app.Find(".k-tabstrip-content").TextContent), TimeSpan.FromSeconds(30));
        Assert.DoesNotContain("05/04/2026", app.Find(".k-tabstrip-content").TextContent);
    }

    /// <summary>
    /// Pure mapping check with no app. The null case expects the same colour and icon as Akiri.
    /// </summary>
    [Theory]
    [InlineData(KatastasiAitisis.Ekkremis, "secondary", "far fa-dot-circle")]
    [InlineData(KatastasiAitisis.Lathos, "warning", "fas fa-ban")]
    [InlineData(KatastasiAitisis.Akiri, "info", "far fa-question-circle")]
    [InlineData(null, "info", "far fa-question-circle")]
    public void A_request_state_is_shown_in_its_colour_and_icon(KatastasiAitisis? katastasi, string color, string icon)
    {
        // Colour and icon are asserted separately, so a failure names which of the two mappings
        // differs.
        Assert.Equal(color, AdeiesUtils.KatastasiAitisisToColor(katastasi));
        Assert.Equal(icon, AdeiesUtils.KatastasiAitisisToIcon(katastasi));
    }
}
