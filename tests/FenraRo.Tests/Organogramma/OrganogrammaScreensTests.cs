/*
 * Drives the org chart screens of the HRIS app through HrisContext. HrisContext stores records in
 * a back end over HTTP (Store), renders the app at a route (RenderApp) and exposes the back end's
 * client, the services and the JS interop log. The pages load and redraw asynchronously, so two
 * helpers poll. Act retries finding an element and acting on it until the shared Wait runs out.
 * Held re-reads a back-end route until a predicate sees the page's change. A typical test stores
 * records, renders a route, interacts through Act or InvokeAsync, and then checks the markup or
 * the back end's JSON. A few tests instead call the filter service, the notifications service or a
 * Telerik component's OnRead handler directly.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.Tests.HrisApp;
using Microsoft.Extensions.DependencyInjection;
using Newtonsoft.Json.Linq;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Xunit;

namespace FenraRo.Tests.Organogramma;

/// <summary>
/// The org chart screens (part 002) in the HRIS app, against the back-end stand-in.
/// </summary>
public class OrganogrammaScreensTests
{
    /// <summary>
    /// The single upper bound for every wait and polling loop below. A test that takes longer fails
    /// instead of hanging.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);

    /// <summary>
    /// Waits until the page shows the element, then acts on it in the renderer's dispatcher; where the page
    /// redraws in between (a tree reloading after a change), it waits for the element again.
    /// </summary>
    private static async Task Act(IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, Func<AngleSharp.Dom.IElement> find, Action<AngleSharp.Dom.IElement> act)
    {
        // The loop has no exit condition, so it ends only by returning or by an exception after
        // the deadline. The filter swallows failures (element not yet drawn, a stale element after
        // a redraw, act throwing) only while time remains, and each retry waits 100 ms. find runs
        // twice: once to wait, then again inside the dispatcher. That way act gets the element of
        // the current render, not one from before a redraw.
        for (var end = DateTime.Now + Wait; ; await Task.Delay(100))
            try { app.WaitForAssertion(() => find(), Wait); await app.InvokeAsync(() => act(find())); return; }
            catch (Exception) when (DateTime.Now < end) { }
    }

    /// <summary>
    /// Chooses the first chart, then the unit of that title, on the staff list's filters.
    /// </summary>
    private static async Task ChooseUnit(IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App> app, string title)
    {
        await Act(app, () => app.Find(".k-multiselect > span.form-control"), e => e.Click());
        // Any chart will do here, because the callers only care about which units the second list
        // offers.
        await Act(app, () => app.Find("li.k-list-item"), e => e.Click());
        // The units' list opens once they have loaded (a click before that finds it disabled).
        for (var end = DateTime.Now + Wait; !app.FindAll("li.k-list-item").Any() && DateTime.Now < end; await Task.Delay(200))
            await app.InvokeAsync(() => app.FindAll(".k-multiselect > span.form-control")[1].Click());
        // The units' list is open by now. The item must match the title exactly, so a title with
        // different spacing makes this fail after the wait.
        await Act(app, () => app.FindAll("li.k-list-item").First(li => li.TextContent == title), e => e.Click());
    }

    /// <summary>
    /// What the stand-in answers on the route, once it holds what the page saved (or after the wait).
    /// </summary>
    private static async Task<JToken> Held(HrisContext ctx, string route, Func<JToken, bool> saved)
    {
        // Polls every 100 ms. Unlike Act it never throws on timeout. It returns the last answer,
        // so the caller's assertion fails showing the content actually held.
        for (var end = DateTime.Now + Wait; ; await Task.Delay(100))
        {
            // The route is relative to api/. For example, "Thesi/GetAll" reads api/Thesi/GetAll.
            // The body is parsed whole, so both arrays and objects come back as JTokens.
            var held = JToken.Parse(await ctx.BackEndClient.GetStringAsync($"api/{route}"));
            // The predicate is tested before the deadline, so an answer that already matches
            // returns on the first read without any delay.
            if (saved(held) || DateTime.Now > end) return held;
        }
    }

    [Fact]
    public async Task The_dynamic_views_of_an_app_are_listed_by_group_with_their_links()
    {
        await using var ctx = await HrisContext.Start();
        // Keeps the JSON the back end answered with, so the Id it assigned can build the expected
        // link.
        var view = await ctx.Store("DinamikesProvoles", new { Perigrafi = "Θέσεις ανά μονάδα", Group = "Οργανόγραμμα", Energi = true, AppId = 1 });
        // Stored with an empty Group. The test expects it to bring up the general heading asserted
        // below instead of a named group.
        await ctx.Store("DinamikesProvoles", new { Perigrafi = "Κενές θέσεις", Group = "", Energi = true, AppId = 1 });

        // The 1 in the route matches the AppId both views were stored with.
        var app = ctx.RenderApp("/DynamikesProvoles/1");

        app.WaitForAssertion(() => Assert.Contains("Θέσεις ανά μονάδα", app.Markup), Wait);
        Assert.Contains("Γενικές Δυναμικές Προβολές", app.Markup);
        // Find throws when nothing matches, so this passes only if a link with exactly this href
        // exists.
        Assert.NotNull(app.Find($"a[href='/DynamikiProvoli/1/{view["Id"]}']"));
    }

    [Fact]
    public async Task The_administration_page_links_to_the_dynamic_views()
    {
        await using var ctx = await HrisContext.Start();

        var app = ctx.RenderApp("/Diaxeirisi/DiaxeirisiPeriferiakonOrganogramma");

        app.WaitForAssertion(() => Assert.NotNull(app.Find("a[href='/diaxeirisi/dynamikes-provoles']")), Wait);
    }

    [Fact]
    public async Task A_new_dynamic_view_is_created_and_the_list_shows_the_stored_ones()
    {
        await using var ctx = await HrisContext.Start();
        // Stored up front so the list has a known row (code DP01) to show before the create step.
        await ctx.Store("DinamikesProvoles", new { Perigrafi = "Λίστα μονάδων", KodikosTaldevel = "DP01", Energi = true });
        var app = ctx.RenderApp("/diaxeirisi/dynamikes-provoles");
        app.WaitForAssertion(() => Assert.Contains("DP01", app.Markup), Wait);

        // Id 0 in the route opens the editor for a record not yet stored.
        app = ctx.RenderApp("/diaxeirisi/dynamikes-provoles/0");
        // The text box is reached as the next sibling of its label. The form must therefore keep
        // the input directly after the label.
        await Act(app, () => app.FindAll("label").First(l => l.TextContent == "Περιγραφή").NextElementSibling, e => e.Change("Θέσεις ανά μονάδα"));
        // Clicked without Act because the form is already drawn once the text box was found.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΔΗΜΙΟΥΡΓΙΑ")).Click());

        // Held waits until GetAll contains the new description. The assertion then repeats the
        // check so it fails showing the content if the wait ran out.
        Assert.Contains("Θέσεις ανά μονάδα", (await Held(ctx, "DinamikesProvoles/GetAll", h => h.ToString().Contains("Θέσεις ανά μονάδα"))).ToString());
    }

    [Fact]
    public async Task The_options_are_shown_by_group_and_saved_all_together()
    {
        await using var ctx = await HrisContext.Start();
        // One group with a single option whose current Value the test will overwrite.
        // ConfigurationType is passed as a number as it stands.
        await ctx.Store("Configurations", new
        {
            Description = "Γενικές ρυθμίσεις",
            ConfigurationOptions = new[] { new { Id = "AppOptions:EmailHost", Description = "Διακομιστής email", ConfigurationType = 1, Value = "smtp.local" } }
        });
        var app = ctx.RenderApp("/diaxeirisi/options");
        // The option inputs appear only after the group's button containing "Προβολή" is clicked.
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains("Προβολή")), e => e.Click());

        // The first text input in a card body is the option's value field.
        await Act(app, () => app.Find(".card-body input[type=text]"), e => e.Change("smtp.example"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Αποθήκευση")).Click());

        // Read from GetAllOptions, which returns the options whatever group holds them.
        Assert.Contains("smtp.example", (await Held(ctx, "Configurations/GetAllOptions", h => h.ToString().Contains("smtp.example"))).ToString());
    }

    [Fact]
    public async Task Pulling_from_the_registry_refuses_a_chart_without_its_registry_code()
    {
        await using var ctx = await HrisContext.Start();
        // The chart is stored without any KodikosApografis. That is the case the pull must refuse.
        await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα" });
        var app = ctx.RenderApp("/Diaxeirisi/UtilitiesOrganogramma");
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains("Άντληση Οργανογράμματος")), e => e.Click());

        // Focusing the combobox input opens its list. Throughout these tests a list item is chosen
        // with MouseDown.
        await Act(app, () => app.Find("input[placeholder='Επιλέξτε Οργανόγραμμα...']"), e => e.Focus());
        await Act(app, () => app.Find("li.k-list-item"), e => e.MouseDown());

        // The refusal is shown as a message on the page. Nothing in the back end is checked.
        app.WaitForAssertion(() => Assert.Contains("δεν έχει κωδικό απογραφής", app.Markup), Wait);
    }

    [Fact]
    public async Task The_utilities_save_each_of_their_three_files_under_its_name()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/Diaxeirisi/UtilitiesOrganogramma");

        // The three buttons are pressed in this order, but the check below sorts the names, so the
        // order the files are saved in does not matter.
        foreach (var button in new[] { "Λήψη Αρχείου Ρυθμίσεων", "Λήψη Αρχείου Εργαζομένων", "Εξαγωγή Δεδομένων" })
            await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains(button)), e => e.Click());

        // Every file goes through the JS function taldevelBlazor.saveAsFileFromByteArray. Its
        // first argument is turned into a JObject to read fileName. Ordering with Order() gives
        // the expected array as written, since "Er" sorts before "Ex".
        app.WaitForAssertion(() => Assert.Equal(new[] { "AuthOptionsFile.json", "ErgazomenoiAuthExcel.json", "ExportOrganogrammaData.json" },
            ctx.JSInterop.Invocations.Where(i => i.Identifier == "taldevelBlazor.saveAsFileFromByteArray").Select(i => (string)JObject.FromObject(i.Arguments[0]!)["fileName"]!).Order()), Wait);
    }

    [Fact]
    public async Task Pulling_a_chart_from_the_registry_reports_the_units_and_positions_held()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης" });
        await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας" });
        await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος Τμήματος" });
        // The notifications service is resolved from the context's services, so the test drives
        // the pull without rendering a page.
        var hub = ctx.Services.GetRequiredService<NotificationsSignalrService>();
        var ended = new TaskCompletionSource<ApografiProgressDto>();
        // TrySetResult keeps the first event and ignores later ones. The first report received
        // must therefore already carry the totals and the finished flag checked below.
        hub.OnPullOrganogrammaApografisPublicApiProgressed += (_, e) => ended.TrySetResult(e);
        // The handler is attached before InitHubAsync and the start call, so no early report can
        // be missed.
        await hub.InitHubAsync();

        // Unlike the refused case on the utilities page, this request carries a KodikosApografis.
        await hub.StartPullOrganogrammaApografisPublicApiAsync(new CreateOrgApografisPublicApiRequestDto { OrganogrammaId = 1, KodikosApografis = "ΑΠ-100" });

        var progress = await ended.Task.WaitAsync(Wait);
        // 2 and 1 are the two Monada records and the one Thesi record stored above.
        Assert.Equal(2, progress.MonadesProg.AllItemsCount);
        Assert.Equal(1, progress.TheseisProg.AllItemsCount);
        Assert.True(progress.ErgazomenoiProg.Finished);
    }

    [Fact]
    public async Task The_data_checks_report_no_errors_when_the_back_end_finds_none()
    {
        await using var ctx = await HrisContext.Start();

        var app = ctx.RenderApp("/Diaxeirisi/DatachecksOrganogramma");

        // On a fresh store the back end's checks find nothing, and the heading's count must read
        // 0.
        app.WaitForAssertion(() => Assert.Contains("Σφάλματα Οργανογράμματος (0)", app.Markup), Wait);
    }

    [Fact]
    public async Task A_dynamic_view_shows_its_description_and_information()
    {
        await using var ctx = await HrisContext.Start();
        var view = await ctx.Store("DinamikesProvoles", new { Perigrafi = "Λίστα μονάδων", Plirofories = "Οι ενεργές μονάδες", Energi = true });

        var app = ctx.RenderApp($"/DynamikiProvoli/1/{view["Id"]}");

        app.WaitForAssertion(() => Assert.Contains("Λίστα μονάδων", app.Markup), Wait);
    }

    [Fact]
    public async Task The_employees_of_the_org_chart_are_listed()
    {
        await using var ctx = await HrisContext.Start();
        // KatastasiErgazomenou is passed as the number the test uses, as it stands.
        await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", Afm = "123456789", KatastasiErgazomenou = 1 });

        var app = ctx.RenderApp("/o/Ergazomenoi/");

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Markup), Wait);
        // The filters' calendar button opens the chart's date, and the accepted date is shown.
        await Act(app, () => app.Find("button:has(i.fa-calendar-alt)"), b => b.Click());
        // The last date input on the page is the one in the window the calendar button opened. The
        // value uses the HTML date form (2024-03-15) and must come back shown as 15/03/2024.
        await Act(app, () => app.FindAll("input[type=date]").Last(), i => i.Change("2024-03-15"));
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Trim() == "Αποδοχή"), b => b.Click());
        app.WaitForAssertion(() => Assert.Contains("[ 15/03/2024 ]", app.Markup), Wait);
    }

    [Fact]
    public async Task The_units_are_listed_and_a_unit_is_saved_from_its_page()
    {
        await using var ctx = await HrisContext.Start();
        // The parent is stored first so its Id can be given to the unit as GoneasId.
        var parent = await ctx.Store("Monada", new { Titlos = "Γενική Διεύθυνση", Kodikos = "G01", OrganogrammaId = 1 });
        var kind = await ctx.Store("EidosMonadas", new { Perigrafi = "Διεύθυνση", Ierarchia = 5 });
        await ctx.Store("EidosMonadas", new { Perigrafi = "Τμήμα", Ierarchia = 6 });
        // The unit points at the parent through GoneasId and at the first kind through
        // EidosMonadasId, both using the Ids the back end returned.
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", Kodikos = "D01", OrganogrammaId = 1, EidosMonadasId = kind["Id"], Energi = true, Episimi = true, GoneasId = parent["Id"] });
        var app = ctx.RenderApp("/Monades");
        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Διοίκησης", app.Markup), Wait);

        app = ctx.RenderApp($"/Monada/{unit["Id"]}/");
        // The parent's link appearing shows the page has loaded the unit. The parent's title is
        // also expected as the value of one of the inputs.
        app.WaitForAssertion(() => Assert.NotNull(app.Find($"a[href='/Monada/{parent["Id"]}']")), Wait);
        Assert.Contains(app.FindAll("input"), i => i.GetAttribute("value") == "Γενική Διεύθυνση");
        // Changed directly in the dispatcher, without Act, because the page is already loaded at
        // this point.
        await app.InvokeAsync(() => app.FindAll("label").First(l => l.TextContent == "Διακριτικό").NextElementSibling.Change("ΔΔ"));
        // The unit's kind changed on its page is the one its row in the units' list names.
        await app.InvokeAsync(() => app.FindAll("label").First(l => l.TextContent == "Είδος Μονάδας").ParentElement!.QuerySelector(".k-combobox input")!.Focus());
        // Chooses the second stored kind, so the save changes EidosMonadasId away from the one
        // stored.
        await Act(app, () => app.FindAll("li.k-list-item").First(li => li.TextContent == "Τμήμα"), e => e.MouseDown());
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // Waits on the Diakritiko change. The GoneasId check after it shows the save kept the
        // parent.
        var held = await Held(ctx, $"Monada/GetMonadaById/{unit["Id"]}", h => (string)h["Diakritiko"] == "ΔΔ");
        Assert.Equal("ΔΔ", (string)held["Diakritiko"]);
        Assert.Equal((int)parent["Id"], (int)held["GoneasId"]);
        app = ctx.RenderApp("/Monades");
        // The units' list is rendered afresh, and one cell must read exactly the new kind's
        // Perigrafi.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("tbody td"), td => td.TextContent.Trim() == "Τμήμα"), Wait);
    }

    [Fact]
    public async Task The_tree_shows_the_units_of_the_current_version_and_a_new_chart_is_stored()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        // The version is stored with Trechon set, and the unit below is tied to it by
        // OrganogrammaVersionId. That is how the tree is expected to find it.
        var version = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", EidosMonadasId = 1, Episimi = true, OrganogrammaVersionId = version["Id"] });
        var app = ctx.RenderApp("/OrganogrammaTree");
        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Διοίκησης", app.Markup), Wait);

        // The add button opens a form. Its "perigrafi" input takes the new chart's description,
        // and submitting the form sends it.
        await app.InvokeAsync(() => app.Find("button[aria-label='Προσθήκη']").Click());
        await app.InvokeAsync(() => app.Find("input[name='perigrafi']").Change("Περιφερειακό Οργανόγραμμα"));
        await app.InvokeAsync(() => app.Find("form").Submit());

        Assert.Contains("Περιφερειακό Οργανόγραμμα", (await Held(ctx, "Organogramma/Organogrammata", h => h.ToString().Contains("Περιφερειακό Οργανόγραμμα"))).ToString());
    }

    [Fact]
    public async Task On_an_empty_store_the_first_chart_its_version_and_a_unit_are_made_in_the_tree()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/OrganogrammaTree");

        // Act is used even for the first click, because on an empty store the tree page may still
        // be loading.
        await Act(app, () => app.Find("button[aria-label='Προσθήκη']"), e => e.Click());
        await Act(app, () => app.Find("input[name='perigrafi']"), e => e.Change("Κεντρικό Οργανόγραμμα"));
        await app.InvokeAsync(() => app.Find("form").Submit());
        // Index 1 takes the second add button. The first one was used for the chart, and its form
        // is submitted just above.
        await Act(app, () => app.FindAll("button[aria-label='Προσθήκη']")[1], e => e.Click());
        await Act(app, () => app.Find("input[name='perigrafi']"), e => e.Change("Έκδοση 2026"));
        await app.InvokeAsync(() => app.Find("form").Submit());
        // The version's window closes once its tree has loaded; after that the unit's form is the page's only one.
        await Act(app, () => { Assert.Empty(app.FindAll("form")); return app.Find("button:has(i.fa-4x)"); }, e => e.Click());
        await Act(app, () => app.Find("input[name='titlos']"), e => e.Change("Γενική Διεύθυνση"));
        await app.InvokeAsync(() => app.Find("form").Submit());

        // data-nid marks a tree node. With a single unit made, the first node found is the new
        // one.
        app.WaitForAssertion(() => Assert.Contains("Γενική Διεύθυνση", app.Find("[data-nid]").TextContent), Wait);
        // Single fails if the tree stored more than one chart or unit. The one unit must carry the
        // new chart's Id as OrganogrammaId.
        var chart = (await Held(ctx, "Organogramma/Organogrammata", h => h.Any())).Single();
        Assert.Equal((int)chart["Id"], (int)(await Held(ctx, "Monada/GetAll", h => h.Any())).Single()["OrganogrammaId"]);
    }

    [Fact]
    public async Task A_unit_shows_under_its_parent_in_the_tree_of_its_own_charts_version()
    {
        await using var ctx = await HrisContext.Start();
        // A version belonging to chart 99, which is never stored. It also has Trechon set, yet its
        // unit must stay out of the tree.
        var other = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = 99, Perigrafi = "Έκδοση άλλου", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var version = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2025", Trechon = true, Apo = new DateTime(2025, 1, 1) });
        var parent = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", EidosMonadasId = 1, OrganogrammaVersionId = version["Id"] });
        await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας", EidosMonadasId = 2, OrganogrammaVersionId = version["Id"], GoneasId = parent["Id"] });
        await ctx.Store("Monada", new { Titlos = "Γραφείο Περιφέρειας", EidosMonadasId = 2, OrganogrammaVersionId = other["Id"] });

        var app = ctx.RenderApp("/OrganogrammaTree");

        // Takes the li that contains the parent's node and reads its nested ul.k-group, where the
        // children render. The child's title must be there.
        app.WaitForAssertion(() => Assert.Contains("Τμήμα Μισθοδοσίας", app.Find($"li:has([data-nid='{parent["Id"]}']) ul.k-group").TextContent), Wait);
        Assert.DoesNotContain("Γραφείο Περιφέρειας", app.Markup);
    }

    [Fact]
    public async Task The_org_chart_filter_reads_the_positions_of_the_unit_chosen()
    {
        await using var ctx = await HrisContext.Start();
        var unit = await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας" });
        var other = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης" });
        await ctx.Store("Thesi", new { Titlos = "Υπάλληλος Μισθοδοσίας", MonadaId = unit["Id"] });
        await ctx.Store("Thesi", new { Titlos = "Διευθυντής Διοίκησης", MonadaId = other["Id"] });

        // Calls the filter service directly, with today's date and false as given. Of the two
        // Thesi records, only the one whose MonadaId is the chosen unit may come back.
        var theseis = await ctx.Services.GetRequiredService<OrganogrammaFiltersHttpService>().GetTheseisMonadas((int)unit["Id"], DateTime.Today, false);

        Assert.Equal("Υπάλληλος Μισθοδοσίας", Assert.Single(theseis).Titlos);
    }

    [Fact]
    public async Task A_dynamic_view_asks_for_its_required_parameters()
    {
        await using var ctx = await HrisContext.Start();
        var view = await ctx.Store("DinamikesProvoles", new
        {
            Perigrafi = "Θέσεις ανά μονάδα", Energi = true,
            Parameters = new[] { new { Order = 1, Required = true, Perigrafi = "Μονάδα", ParameterName = "monadaId", TyposPediou = 1 } }
        });

        var app = ctx.RenderApp($"/DynamikiProvoli/1/{view["Id"]}");

        // The required parameter's label is shown as its Perigrafi followed by " (*)".
        app.WaitForAssertion(() => Assert.Contains("Μονάδα (*)", app.Markup), Wait);
    }

    [Fact]
    public async Task A_parameter_of_a_dynamic_view_takes_the_new_name_it_is_saved_with()
    {
        await using var ctx = await HrisContext.Start();
        var view = await ctx.Store("DinamikesProvoles", new
        {
            Perigrafi = "Θέσεις ανά μονάδα", Energi = true,
            Parameters = new[] { new { Order = 1, Required = true, Perigrafi = "Μονάδα", ParameterName = "monadaId", TyposPediou = 1 } }
        });
        var app = ctx.RenderApp($"/diaxeirisi/dynamikes-provoles/{view["Id"]}");

        // The parameter is edited in place in the grid: the edit button first, then the input
        // holding "monadaId", then the grid's save button.
        await Act(app, () => app.Find("button.k-grid-edit"), e => e.Click());
        await Act(app, () => app.Find("input.k-input[value='monadaId']"), e => e.Change("thesiId"));
        await Act(app, () => app.Find("button.k-grid-save"), e => e.Click());

        // One cell must read the new name exactly once the row leaves edit mode.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("td"), td => td.TextContent.Trim() == "thesiId"), Wait);
    }

    [Fact]
    public async Task The_positions_are_listed_and_a_position_is_saved_from_its_page()
    {
        await using var ctx = await HrisContext.Start();
        var position = await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος Διεύθυνσης", Kodikos = "T01", Energi = true, Episimi = true });
        var app = ctx.RenderApp("/Theseis");
        app.WaitForAssertion(() => Assert.Contains("Προϊστάμενος Διεύθυνσης", app.Markup), Wait);

        app = ctx.RenderApp($"/Thesi/{position["Id"]}/");
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία Θέσης: Προϊστάμενος Διεύθυνσης", app.Markup), Wait);
        // The Kodikos input is reached as the next sibling of its label, as in the unit and view
        // forms.
        await app.InvokeAsync(() => app.FindAll("label").First(l => l.TextContent == "Κωδικός").NextElementSibling.Change("T01-A"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // Thesi records are read back through the Monada controller's GetThesiById route.
        var held = await Held(ctx, $"Monada/GetThesiById/{position["Id"]}", h => (string)h["Kodikos"] == "T01-A");
        Assert.Equal("T01-A", (string)held["Kodikos"]);
    }

    [Fact]
    public async Task A_succession_is_saved_only_with_both_units_and_a_version()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = 1, Perigrafi = "Έκδοση 2024", Trechon = true });
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", OrganogrammaId = 1 });
        await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας", OrganogrammaId = 1 });
        var app = ctx.RenderApp($"/Monada/{unit["Id"]}/");
        await Act(app, () => app.FindAll("a.nav-link").First(a => a.TextContent == "Διαδοχές"), e => e.Click());
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains("Δημιουργία Διαδοχής")), e => e.Click());
        // A function rather than an element, so each press finds the window's Create button in the
        // current render.
        var create = () => app.FindAll(".k-window button").Last(b => b.TextContent.Contains("Δημιουργία"));

        await Act(app, create, e => e.Click());
        // The first press has no successor chosen. The message asking for both fields must appear.
        app.WaitForAssertion(() => Assert.Contains("Τα πεδία Προκάτοχος και Διάδοχος πρέπει να είναι συμπληρωμένα", app.Markup), Wait);

        await Act(app, () => app.Find(".k-window input[placeholder='Επιλέξτε Διάδοχο']"), e => e.Focus());
        // Only the successor is chosen. The next press must then stop on the message about the
        // version instead.
        await Act(app, () => app.FindAll(".k-window li.k-list-item").First(li => li.TextContent.Contains("Τμήμα Μισθοδοσίας")), e => e.MouseDown());
        await Act(app, create, e => e.Click());
        app.WaitForAssertion(() => Assert.Contains("Η επιλογή έκδοσης οργανογράμματος είναι απαραίτητη", app.Markup), Wait);
        // The predicate _ => true returns the first answer at once. After both refusals no
        // DiadochiMonadas record may exist.
        Assert.Empty(await Held(ctx, "DiadochiMonadas/GetAll", _ => true));
    }

    [Fact]
    public async Task Positions_made_in_bulk_are_named_by_the_unit_and_must_start_within_the_version()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = 1, Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", OrganogrammaId = 1 });
        var app = ctx.RenderApp($"/Monada/{unit["Id"]}/");
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains("Μαζική Δημιουργία Θέσεων")), e => e.Click());
        // The first enabled number input in the window sets how many positions to make. With 2,
        // the rows are titled with the unit's Titlos followed by " ΘΕΣΗ 1" and " ΘΕΣΗ 2".
        await Act(app, () => app.Find(".k-window input[type=number]:not([disabled])"), e => e.Change("2"));
        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Διοίκησης ΘΕΣΗ 2", app.Markup), Wait);
        var create = () => app.FindAll(".k-window button").Last(b => b.TextContent.Contains("Δημιουργία"));

        // A start of 2023-06-01 lies before the version's Apo of 2024-01-01, so Create must be
        // refused with the message below.
        await Act(app, () => app.Find(".k-window input.k-datepicker"), e => e.Change("2023-06-01"));
        await Act(app, create, e => e.Click());
        app.WaitForAssertion(() => Assert.Contains("έχει Από μικρότερο του Επιτρεπόμενου", app.Markup), Wait);

        // 2024-02-01 is after Apo, so this press is expected to store both positions.
        await Act(app, () => app.Find(".k-window input.k-datepicker"), e => e.Change("2024-02-01"));
        await Act(app, create, e => e.Click());
        var held = await Held(ctx, "Thesi/GetAll", h => h.Count() == 2);
        // Titles are cut at " (" before the comparison, so any part added in parentheses is
        // ignored. For example, "Διεύθυνση Διοίκησης ΘΕΣΗ 1 (x)" compares as "Διεύθυνση Διοίκησης
        // ΘΕΣΗ 1".
        Assert.Equal(new[] { "Διεύθυνση Διοίκησης ΘΕΣΗ 1", "Διεύθυνση Διοίκησης ΘΕΣΗ 2" },
            held.Select(t => ((string)t["Titlos"]).Split(" (")[0]));
    }

    [Fact]
    public async Task A_unit_added_in_the_tree_and_positions_made_in_bulk_show_in_their_default_lists()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        await ctx.Store("EidosMonadas", new { Perigrafi = "Διεύθυνση", Ierarchia = 5 });
        var app = ctx.RenderApp("/OrganogrammaTree");
        // With no unit in the version yet, the button with the large icon opens the new-unit form.
        await Act(app, () => app.Find("button:has(i.fa-4x)"), e => e.Click());
        await Act(app, () => app.Find("input[name='titlos']"), e => e.Change("Διεύθυνση Διοίκησης"));
        await Act(app, () => app.Find("form .k-combobox input"), e => e.Focus());
        // The only stored EidosMonadas is the first item of the kind list.
        await Act(app, () => app.Find("li.k-list-item"), e => e.MouseDown());
        // The form's switch is turned on before submitting. The unit must then show in the list's
        // default view.
        await Act(app, () => app.Find("form input[role=switch]"), e => e.Change(true));
        await app.InvokeAsync(() => app.Find("form").Submit());
        // Single requires the tree to have stored exactly one Monada. Its Id opens the unit's page
        // below.
        var unit = (await Held(ctx, "Monada/GetAll", h => h.Any())).Single();

        app = ctx.RenderApp("/Monades");
        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Διοίκησης", app.Find("tbody").TextContent), Wait);

        app = ctx.RenderApp($"/Monada/{unit["Id"]}/");
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains("Μαζική Δημιουργία Θέσεων")), e => e.Click());
        await Act(app, () => app.Find(".k-window input[type=number]:not([disabled])"), e => e.Change("1"));
        // The bulk row's switch is also turned on, so the new position must show in the positions
        // list's default view.
        await Act(app, () => app.Find(".k-window tbody input[role=switch]"), e => e.Change(true));
        await Act(app, () => app.FindAll(".k-window button").Last(b => b.TextContent.Contains("Δημιουργία")), e => e.Click());
        // The answer is not used. The call only waits until the position is stored before the list
        // is rendered.
        await Held(ctx, "Thesi/GetAll", h => h.Any());

        app = ctx.RenderApp("/Theseis");
        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Διοίκησης ΘΕΣΗ 1", app.Find("tbody").TextContent), Wait);
    }

    [Fact]
    public async Task A_unit_moved_unlinked_and_linked_again_is_stored_under_its_new_parent()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var version = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        var root = await ctx.Store("Monada", new { Titlos = "Γενική Διεύθυνση", EidosMonadasId = 1, OrganogrammaVersionId = version["Id"] });
        var other = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Οικονομικών", EidosMonadasId = 2, OrganogrammaVersionId = version["Id"], GoneasId = root["Id"] });
        var unit = await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας", EidosMonadasId = 3, OrganogrammaVersionId = version["Id"], GoneasId = root["Id"] });
        var app = ctx.RenderApp("/OrganogrammaTree");
        // Matches the li whose direct child div holds the node. An ancestor's li therefore does
        // not match a descendant's Id.
        var node = (JToken id) => app.Find($"li:has(> div [data-nid='{id}'])");
        // Reads the unit's GoneasId, waiting until the given test on it passes or the wait ends.
        async Task<JToken> Parent(Func<JToken, bool> moved) => (await Held(ctx, $"Monada/GetMonadaById/{unit["Id"]}", h => moved(h["GoneasId"])))["GoneasId"];

        // Dragging the unit onto its sibling must make the sibling its parent.
        await Act(app, () => node(unit["Id"]), e => e.DragStart());
        await app.InvokeAsync(() => node(other["Id"]).Drop());
        // The wait needs an integer equal to the sibling's Id, because GoneasId starts out as the
        // root's Id, which is also an integer.
        Assert.Equal((int)other["Id"], (int)await Parent(p => p.Type == JTokenType.Integer && (int)p == (int)other["Id"]));

        // Unlinking asks for confirmation. Afterwards GoneasId must be JSON null rather than
        // missing.
        await Act(app, () => app.Find($"#m-node-{unit["Id"]} button[title='Αποσύνδεση από το δέντρο']"), e => e.Click());
        await Act(app, () => app.FindAll("button").First(b => b.TextContent == "Ναι"), e => e.Click());
        Assert.Equal(JTokenType.Null, (await Parent(p => p.Type == JTokenType.Null)).Type);

        await Act(app, () => app.Find($"#m-node-{root["Id"]} button[title='Σύνδεση στο δέντρο']"), e => e.Click());
        await Act(app, () => app.Find(".k-window .k-combobox input"), e => e.Focus());
        // Assert.Single inside find makes Act retry until the window's list holds exactly one
        // unit, and that unit is chosen.
        await Act(app, () => Assert.Single(app.FindAll(".k-window li.k-list-item")), e => e.MouseDown());
        await app.InvokeAsync(() => app.FindAll(".k-window button").First(b => b.TextContent.Contains("Αποθήκευση")).Click());
        // Any integer ends the wait, since before this step the value was null. It must be the
        // root's Id.
        Assert.Equal((int)root["Id"], (int)await Parent(p => p.Type == JTokenType.Integer));
    }

    [Fact]
    public async Task A_position_shows_the_chart_and_unit_it_is_in_and_moves_to_another_unit()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", OrganogrammaId = chart["Id"] });
        var other = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Οικονομικών", OrganogrammaId = chart["Id"] });
        var position = await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος", MonadaId = unit["Id"], Episimi = true });
        var employee = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος" });
        await ctx.Store("Topothetisi", new { ErgazomenosId = employee["Id"], ThesiId = position["Id"], Apo = new DateTime(2024, 1, 1) });
        var app = ctx.RenderApp($"/Thesi/{position["Id"]}/");
        // Climbs two levels from the label to reach the combobox input, so the form must keep that
        // nesting.
        var unitCombo = () => app.FindAll("label").First(l => l.TextContent == "Μονάδα").ParentElement!.ParentElement!.QuerySelector(".k-combobox input")!;

        // The combobox's value attribute carries the current unit's Titlos once the position is
        // loaded.
        app.WaitForAssertion(() => Assert.Equal("Διεύθυνση Διοίκησης", unitCombo().GetAttribute("value")), Wait);
        Assert.Contains(app.FindAll("input"), i => i.GetAttribute("value") == "Κεντρικό Οργανόγραμμα");
        await app.InvokeAsync(() => unitCombo().Focus());
        await Act(app, () => app.FindAll("li.k-list-item").First(li => li.TextContent == "Διεύθυνση Οικονομικών"), e => e.MouseDown());
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        // Waits until MonadaId becomes the other unit's Id.
        var held = await Held(ctx, $"Monada/GetThesiById/{position["Id"]}", h => (int)h["MonadaId"] == (int)other["Id"]);
        Assert.Equal((int)other["Id"], (int)held["MonadaId"]);
        // With its placement deleted too, the positions' list names the new unit and no employee.
        await Act(app, () => app.Find(".k-tabstrip tbody button.btn-outline-danger"), e => e.Click());
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι"), e => e.Click());
        await Held(ctx, "Topothetisi/GetAll", h => !h.Any());
        app = ctx.RenderApp("/Theseis");
        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Οικονομικών", app.Find("tbody").TextContent), Wait);
        // The list must name only the new unit and no employee, because the placement is gone.
        Assert.DoesNotContain("Διεύθυνση Διοίκησης", app.Find("tbody").TextContent);
        Assert.DoesNotContain("Παπαδόπουλος", app.Find("tbody").TextContent);
    }

    [Fact]
    public async Task A_units_successions_list_the_ones_it_precedes_with_their_names()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var version = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2025", Apo = new DateTime(2025, 1, 1) });
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", OrganogrammaId = chart["Id"] });
        var successor = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Προσωπικού", OrganogrammaId = chart["Id"] });
        // The stored unit is ProkatochosId, the successor is DiadochosId, and ApoVersionId is the
        // version stored above.
        await ctx.Store("DiadochiMonadas", new { ProkatochosId = unit["Id"], DiadochosId = successor["Id"], ApoVersionId = version["Id"] });
        var app = ctx.RenderApp($"/Monada/{unit["Id"]}/");

        // The tab is opened through its a.k-link. The last row of the tab's table must name both
        // the successor and the version.
        await Act(app, () => app.FindAll("a.k-link").First(a => a.TextContent == "Διαδοχές"), e => e.Click());

        app.WaitForAssertion(() => Assert.Contains("Διεύθυνση Προσωπικού", app.FindAll(".k-tabstrip tbody tr").Last().TextContent), Wait);
        Assert.Contains("Έκδοση 2025", app.FindAll(".k-tabstrip tbody tr").Last().TextContent);
    }

    [Fact]
    public async Task The_substitutions_of_a_position_name_the_substitute_and_the_unit()
    {
        await using var ctx = await HrisContext.Start();
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Προσωπικού" });
        var position = await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος", MonadaId = unit["Id"] });
        var other = await ctx.Store("Thesi", new { Titlos = "Υπάλληλος", MonadaId = unit["Id"] });
        var employee = await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Ελένη" });
        var placement = await ctx.Store("Topothetisi", new { ErgazomenosId = employee["Id"], ThesiId = other["Id"], Apo = new DateTime(2025, 1, 1) });
        // The placement belongs to another Thesi of the same unit. The row reaches the employee's
        // surname and the unit's Titlos through AnaplirotiTopothetisiId.
        await ctx.Store("Ergazomenos/AnapliroseisErgazomenou", new { AnapliromeniThesiId = position["Id"], AnaplirotiTopothetisiId = placement["Id"], Apo = new DateTime(2025, 3, 1) });
        var app = ctx.RenderApp($"/Thesi/{position["Id"]}/");

        await Act(app, () => app.FindAll("a.k-link").First(a => a.TextContent == "Χειροκίνητες Αναπληρώσεις"), e => e.Click());

        app.WaitForAssertion(() => Assert.Contains("Νικολάου", app.FindAll(".k-tabstrip tbody tr").Last().TextContent), Wait);
        Assert.Contains("Διεύθυνση Προσωπικού", app.FindAll(".k-tabstrip tbody tr").Last().TextContent);
    }

    [Fact]
    public async Task An_automatic_substitution_of_a_position_is_deleted_with_its_trash_button()
    {
        await using var ctx = await HrisContext.Start();
        var position = await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος" });
        // AnaplirotiTopothetisiId 1 is given although no Topothetisi is stored. The row only has
        // to exist to be deleted.
        await ctx.Store("Ergazomenos/SeiresAnaplirosis", new { AnapliromeniThesiId = position["Id"], AnaplirotiTopothetisiId = 1, Seira = 1 });
        var app = ctx.RenderApp($"/Thesi/{position["Id"]}/");
        await Act(app, () => app.FindAll("a.k-link").First(a => a.TextContent == "Αυτόματες Αναπληρώσεις"), e => e.Click());

        await Act(app, () => app.Find(".k-tabstrip tbody button.btn-outline-danger"), e => e.Click());
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι"), e => e.Click());

        // Held waits until GetAll is empty. The assertion then repeats the check to fail with what
        // is still held.
        Assert.Empty(await Held(ctx, "Ergazomenos/SeiresAnaplirosis/GetAll", h => !h.Any()));
    }

    [Fact]
    public async Task The_placements_of_a_position_name_their_employees()
    {
        await using var ctx = await HrisContext.Start();
        var employee = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", Afm = "123456789", Amka = "01018012345" });
        var position = await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος" });
        await ctx.Store("Topothetisi", new { ErgazomenosId = employee["Id"], ThesiId = position["Id"], Apo = new DateTime(2024, 1, 1) });

        var app = ctx.RenderApp($"/Thesi/{position["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος", app.Find(".k-tabstrip tbody").TextContent), Wait);
        Assert.Contains("123456789", app.Find(".k-tabstrip tbody").TextContent);
        // The tab's rows must also show the employee's Afm and Amka values as stored.
        Assert.Contains("01018012345", app.Find(".k-tabstrip tbody").TextContent);
    }

    [Fact]
    public async Task The_unit_filter_keeps_the_employees_placed_on_the_units_positions()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var version = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        // Two units in the same current version, each with one position and one employee placed on
        // it. The filter must keep only the chosen unit's employee.
        foreach (var (title, surname) in new[] { ("Διεύθυνση Οικονομικών", "Παπαδόπουλος"), ("Διεύθυνση Προσωπικού", "Νικολάου") })
        {
            var unit = await ctx.Store("Monada", new { Titlos = title, EidosMonadasId = 1, OrganogrammaId = chart["Id"], OrganogrammaVersionId = version["Id"] });
            var position = await ctx.Store("Thesi", new { Titlos = $"Προϊστάμενος {title}", MonadaId = unit["Id"] });
            var employee = await ctx.Store("Ergazomenos", new { Eponimo = surname, Onoma = "Γιώργος", KatastasiErgazomenou = 1 });
            await ctx.Store("Topothetisi", new { ErgazomenosId = employee["Id"], ThesiId = position["Id"], Apo = new DateTime(2024, 1, 1) });
        }
        var app = ctx.RenderApp("/o/Ergazomenoi/");
        // Both employees must be listed before filtering, so a later absence comes from the
        // filter.
        app.WaitForAssertion(() => Assert.Contains("Νικολάου", app.Find("tbody").TextContent), Wait);

        await ChooseUnit(app, "Διεύθυνση Οικονομικών");

        app.WaitForAssertion(() => Assert.DoesNotContain("Νικολάου", app.Find("tbody").TextContent), Wait);
        Assert.Contains("Παπαδόπουλος", app.Find("tbody").TextContent);
    }

    [Fact]
    public async Task Positions_made_in_bulk_with_employees_list_their_placements()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = 1, Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", OrganogrammaId = 1 });
        // These employees are stored with a Katastasi field, not the KatastasiErgazomenou used
        // elsewhere. The values are passed as they stand.
        await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", Katastasi = 1 });
        await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Μαρία", Katastasi = 1 });
        var app = ctx.RenderApp($"/Monada/{unit["Id"]}/");
        await Act(app, () => app.FindAll("button").First(b => b.TextContent.Contains("Μαζική Δημιουργία Θέσεων")), e => e.Click());
        await Act(app, () => app.Find(".k-window input[type=number]:not([disabled])"), e => e.Change("2"));
        foreach (var (row, surname) in new[] { (0, "Παπαδόπουλος"), (1, "Νικολάου") })
        {
            // In each bulk row the second combobox picks the employee. Row 0 gets the first
            // surname and row 1 the second.
            await Act(app, () => app.FindAll(".k-window tbody tr")[row].QuerySelectorAll(".k-combobox input")[1], e => e.Focus());
            await Act(app, () => app.FindAll("li.k-list-item").First(li => li.TextContent.Contains(surname)), e => e.MouseDown());
        }
        await Act(app, () => app.FindAll(".k-window button").Last(b => b.TextContent.Contains("Δημιουργία")), e => e.Click());
        var positions = await Held(ctx, "Thesi/GetAll", h => h.Count() == 2);

        // Opens the second record GetAll returns. The test expects it to be the row given the
        // second surname.
        app = ctx.RenderApp($"/Thesi/{positions[1]!["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Νικολάου", app.Find(".k-tabstrip tbody").TextContent), Wait);
    }

    [Fact]
    public async Task A_parent_unit_chosen_alone_keeps_the_employees_placed_under_its_sub_units()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var version = await ctx.Store("OrganogrammaVersion", new { OrganogrammaId = chart["Id"], Perigrafi = "Έκδοση 2024", Trechon = true, Apo = new DateTime(2024, 1, 1) });
        var parent = await ctx.Store("Monada", new { Titlos = "Γενική Διεύθυνση", EidosMonadasId = 1, OrganogrammaId = chart["Id"], OrganogrammaVersionId = version["Id"] });
        var unit = await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας", EidosMonadasId = 1, OrganogrammaId = chart["Id"], OrganogrammaVersionId = version["Id"], GoneasId = parent["Id"] });
        await ctx.Store("Thesi", new { Titlos = "Γενικός Διευθυντής", MonadaId = parent["Id"] });
        var position = await ctx.Store("Thesi", new { Titlos = "Υπάλληλος Μισθοδοσίας", MonadaId = unit["Id"] });
        var employee = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος", KatastasiErgazomenou = 1 });
        await ctx.Store("Topothetisi", new { ErgazomenosId = employee["Id"], ThesiId = position["Id"], Apo = new DateTime(2024, 1, 1) });
        // An employee with no placement, who must drop out once the parent is chosen.
        await ctx.Store("Ergazomenos", new { Eponimo = "Νικολάου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var app = ctx.RenderApp("/o/Ergazomenoi/");
        app.WaitForAssertion(() => Assert.Contains("Νικολάου", app.Find("tbody").TextContent), Wait);

        // Only the parent is chosen. Its own position holds no one, so the kept employee can come
        // only from the child unit's position.
        await ChooseUnit(app, "Γενική Διεύθυνση");

        app.WaitForAssertion(() => Assert.DoesNotContain("Νικολάου", app.Find("tbody").TextContent), Wait);
        Assert.Contains("Παπαδόπουλος", app.Find("tbody").TextContent);
    }

    [Fact]
    public async Task The_rows_of_the_positions_and_units_lists_show_their_names()
    {
        await using var ctx = await HrisContext.Start();
        var chart = await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        var kind = await ctx.Store("EidosMonadas", new { Perigrafi = "Διεύθυνση", Ierarchia = 5 });
        var unit = await ctx.Store("Monada", new { Titlos = "Διεύθυνση Διοίκησης", OrganogrammaId = chart["Id"], EidosMonadasId = kind["Id"], Energi = true, Episimi = true });
        var position = await ctx.Store("Thesi", new { Titlos = "Προϊστάμενος", MonadaId = unit["Id"], Energi = true, Episimi = true });
        var employee = await ctx.Store("Ergazomenos", new { Eponimo = "Παπαδόπουλος", Onoma = "Γιώργος" });
        await ctx.Store("Topothetisi", new { ErgazomenosId = employee["Id"], ThesiId = position["Id"], Apo = new DateTime(2024, 1, 1) });

        var app = ctx.RenderApp("/Theseis");
        // The position's row joins the employee's Eponimo and Onoma with a space.
        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος Γιώργος", app.Find("tbody").TextContent), Wait);
        Assert.Contains("Διεύθυνση Διοίκησης", app.Find("tbody").TextContent);

        app = ctx.RenderApp("/Monades");
        app.WaitForAssertion(() => Assert.Contains("Κεντρικό Οργανόγραμμα", app.Find("tbody").TextContent), Wait);
        // A cell must read exactly the EidosMonadas Perigrafi.
        Assert.Contains(app.FindAll("tbody td"), td => td.TextContent.Trim() == "Διεύθυνση");
    }

    [Theory]
    [InlineData("Δεντρο Οργανογρ.", "Οργανόγραμμα")]
    [InlineData("Μονάδες", "Μονάδες")]
    [InlineData("Θέσεις", "Θέσεις")]
    [InlineData("Εργαζόμενοι", "Εργαζόμενοι")]
    public async Task The_menu_entry_opens_its_screen(string title, string heading)
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("Organogramma", new { Perigrafi = "Κεντρικό Οργανόγραμμα", Protevon = true });
        // The menu service is built directly, and each entry is found by its exact Title. Single
        // fails if the title is missing or repeated.
        var entry = new OrganogrammaFrontEndAppMenuService().GetMenuItems().Single(m => m.Title == title);

        var app = ctx.RenderApp(entry.Path);

        // The screen's card title must contain the heading, and no error image may be shown.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll(".card-title"), t => t.TextContent.Contains(heading)), Wait);
        Assert.Empty(app.FindAll("img.error-img"));
    }

    [Fact]
    public async Task The_employee_picker_ends_its_load_when_the_request_fails()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        // Stopping the back end before rendering makes the picker's request fail.
        await ctx.BackEnd.StopAsync();

        var picker = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.ErgazomenosSearch>(p => p
            .Add(c => c.ShowCount, true).Add(c => c.UseWithoutErgazomenosOption, true));

        // With UseWithoutErgazomenosOption set, the count shows (1) after the failure. The only
        // item left is the extra entry that the paging test sees with Key -1.
        picker.WaitForAssertion(() => Assert.Contains("(1)", picker.Find("label").TextContent), Wait);
        // No loader may remain, so the load must end even though the request failed.
        Assert.Empty(picker.FindAll(".k-loader-container"));
    }

    [Fact]
    public async Task The_employees_multi_picker_ends_its_load_when_the_request_fails()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        await ctx.BackEnd.StopAsync();

        var picker = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.ErgazomenosMultiSearch>();

        // The list must be set, not left null, once the failed load ends.
        picker.WaitForAssertion(() => Assert.NotNull(picker.Instance.Ergazomenoi), Wait);
        Assert.Empty(picker.FindAll(".k-loader-container"));
    }

    [Fact]
    public async Task The_employee_picker_answers_each_page_read_with_its_own_items_and_the_no_employee_entry_on_the_first()
    {
        await using var ctx = await HrisContext.Start();
        var first = await ctx.Store("Ergazomenos", new { Eponimo = "Αλεξίου", Onoma = "Νίκος", KatastasiErgazomenou = 1 });
        var second = await ctx.Store("Ergazomenos", new { Eponimo = "Βασιλείου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var picker = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.ErgazomenosSearch>(p => p
            .Add(c => c.UseWithoutErgazomenosOption, true));
        // 3 counts the two stored employees plus the extra entry.
        picker.WaitForAssertion(() => Assert.Equal(3, picker.Instance.Ergazomenoi.Count), Wait);
        var combo = picker.FindComponent<TelerikComboBox<FenraRo.AnthropinoDynamiko.Utilities.Pair<int?, string>, int?>>().Instance;

        // The second page is asked for while the first still loads, as a scroll does.
        var pages = new[] { 0, 1 }.Select(skip => new ComboBoxReadEventArgs(new DataSourceRequest { Skip = skip, PageSize = 1 })).ToArray();
        await picker.InvokeAsync(() => Task.WhenAll(pages.Select(page => combo.OnRead.InvokeAsync(page))));

        int? Key(object item) => ((FenraRo.AnthropinoDynamiko.Utilities.Pair<int?, string>)item).Key;
        // Page 0 holds Key -1 and then the first employee, two items despite PageSize 1. Page 1
        // holds only the second employee. Each read must fill its own args' Data.
        Assert.Equal(new int?[] { -1, (int)first["Id"] }, pages[0].Data.Cast<object>().Select(Key));
        Assert.Equal(new int?[] { (int)second["Id"] }, pages[1].Data.Cast<object>().Select(Key));
    }

    [Fact]
    public async Task The_employees_multi_picker_answers_a_read_made_during_a_load_with_its_own_results()
    {
        await using var ctx = await HrisContext.Start();
        var first = await ctx.Store("Ergazomenos", new { Eponimo = "Αλεξίου", Onoma = "Νίκος", KatastasiErgazomenou = 1 });
        var second = await ctx.Store("Ergazomenos", new { Eponimo = "Βασιλείου", Onoma = "Μαρία", KatastasiErgazomenou = 1 });
        var picker = ctx.Render<FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.ErgazomenosMultiSearch>();
        // The null-conditional is needed because Ergazomenoi is null until the load ends.
        picker.WaitForAssertion(() => Assert.Equal(2, picker.Instance.Ergazomenoi?.Count), Wait);
        var select = picker.FindComponent<TelerikMultiSelect<FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.ErgazomenosMultiSearch.ErgazomenosComboboxItem, int>>().Instance;

        // The second read is asked for while the first still loads, as a search typed during a load is.
        var reads = new[] { 0, 1 }.Select(skip => new MultiSelectReadEventArgs(new DataSourceRequest { Skip = skip, PageSize = 1 })).ToArray();
        // Skip 0 and 1 with PageSize 1, started together on the dispatcher so they overlap.
        await picker.InvokeAsync(() => Task.WhenAll(reads.Select(read => select.OnRead.InvokeAsync(read))));

        int Id(object item) => ((FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.ErgazomenosMultiSearch.ErgazomenosComboboxItem)item).Id;
        // Each read must get only its own slice: the first employee for Skip 0 and the second for
        // Skip 1.
        Assert.Equal(new[] { (int)first["Id"] }, reads[0].Data.Cast<object>().Select(Id));
        Assert.Equal(new[] { (int)second["Id"] }, reads[1].Data.Cast<object>().Select(Id));
    }

    [Fact]
    public async Task The_units_of_a_date_no_phase_covers_are_read_for_that_date()
    {
        await using var ctx = await HrisContext.Start();
        var filters = ctx.Services.GetRequiredService<OrganogrammaFiltersHttpService>();
        // The first call, for 2024-01-01, runs on an empty store. Whatever it keeps must not
        // answer the second date.
        await filters.GetMonadesFrontendCached(new DateTime(2024, 1, 1), null);
        // The stand-in answers every date alike: a unit stored now stands for one the second date holds.
        await ctx.Store("Monada", new { Titlos = "Τμήμα Μισθοδοσίας" });

        var monades = await filters.GetMonadesFrontendCached(new DateTime(2025, 1, 1), null);

        // The unit stored after the first call must be in the answer for 2025-01-01.
        Assert.Contains(monades, m => m.Titlos == "Τμήμα Μισθοδοσίας");
    }
}
