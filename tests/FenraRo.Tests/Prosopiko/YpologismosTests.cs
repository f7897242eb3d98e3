/*
 * Opens the staff-calculation and scoring screens against the test back end to check how stored
 * runs, their employees and their progress show. The screens also check saving, exclusion and
 * restore, and that a finished run offers recalculation. Two tests start real jobs through the
 * app's SignalR hub service and wait for its event before rendering. A second class tests the
 * decision validators and the icon and colour of each calculation state without rendering
 * anything.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.Tests.HrisApp;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Prosopiko;

/// <summary>
/// The staff calculations, opened in the app against the stand-in.
/// </summary>
public class YpologismosTests
{
    /// <summary>
    /// One timeout shared by every wait in the class, including the wait for a hub job to end.
    /// </summary>
    private static readonly TimeSpan Wait = TimeSpan.FromSeconds(30);
    /// <summary>
    /// This resource path serves both Store and the GetAll URL, so the tests read back what the
    /// page wrote.
    /// </summary>
    private const string Calculations = "Ypologismos/YpologismosProsopikou";

    [Fact]
    public async Task The_calculations_list_shows_the_stored_calculation()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store(Calculations, new { Perigrafi = "Κλιμάκια Απριλίου", ImerominiaYpologismou = new DateTime(2026, 4, 30), Katastasi = 3 });

        var app = ctx.RenderApp("/YpologismosProsopikouList");

        app.WaitForAssertion(() => Assert.Contains("Κλιμάκια Απριλίου", app.Markup), Wait);
        // The calculation date is expected in day/month/year form.
        Assert.Contains("30/04/2026", app.Markup);
    }

    [Fact]
    public async Task A_new_calculation_is_saved_with_what_was_entered()
    {
        await using var ctx = await HrisContext.Start();
        var app = ctx.RenderApp("/YpologismosProsopikou/Create");
        app.WaitForAssertion(() => Assert.Contains("ΑΠΟΘΗΚΕΥΣΗ", app.Markup), Wait);

        // The first text input on the create form is the description, and the poll below looks for
        // it.
        await app.InvokeAsync(() => app.Find("input.form-control[type=text]").Change("Βαθμοί 2026"));
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΑΠΟΘΗΚΕΥΣΗ")).Click());

        var stored = "";
        // Up to 50 reads, with 200 ms waited before each one, so about ten seconds at most.
        for (var i = 0; i < 50 && !stored.Contains("Βαθμοί 2026"); i++)
        {
            await Task.Delay(200);
            stored = await ctx.BackEndClient.GetStringAsync($"api/{Calculations}/GetAll");
        }
        Assert.Contains("Βαθμοί 2026", stored);
    }

    [Fact]
    public async Task A_calculated_run_shows_its_employees_and_is_recalculated_not_saved()
    {
        await using var ctx = await HrisContext.Start();
        // State 3, which the icon test below shows with the success colour, together with a reason
        // and a total count of one employee.
        var run = await ctx.Store(Calculations, new { Perigrafi = "Κλιμάκια Απριλίου", Katastasi = 3, LogosYpologismou = 1, ErgazomenoiYpologismouTotalCount = 1 });
        // The same span object fills every time field of the employee row, since the test only
        // reads the name.
        var span = new { SynoloImeron = 400, ImeresErgasias = 360 };
        await ctx.Store("Ypologismos/YpologismosProsopikouErgazomenos", new
        {
            YpologismosProsopikouId = run["Id"], ErgazomenosId = 7, Eponimo = "Παπαδόπουλος", Onoma = "Νίκος", MisthologikoKlimakio = "ΜΚ3",
            KlimakioSynolikiKatataksi = span, SynoloProipiresiasMisthologiou = span, KlimakioXronosPouDenProsmetrate = span,
            KlimakioYpologismouPleonazonXronos = span, KlimakioPlasmatikosXronos = span,
        });

        var app = ctx.RenderApp($"/YpologismosProsopikou/{run["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος Νίκος", app.Markup), Wait);
        Assert.Contains("Υπολογισμός: Ολοκληρώθηκε", app.Markup);
        Assert.Contains("ΕΠΑΝΑΥΠΟΛΟΓΙΣΜΟΣ", app.Markup);
        // The closing tag right after the word means only a label ending in ΑΠΟΘΗΚΕΥΣΗ matches,
        // not other text that merely contains it.
        Assert.DoesNotContain("ΑΠΟΘΗΚΕΥΣΗ</", app.Markup);
    }

    [Fact]
    public async Task An_employee_excluded_from_a_calculation_shows_on_its_excluded_tab_and_comes_back_on_restore()
    {
        await using var ctx = await HrisContext.Start();
        var run = await ctx.Store(Calculations, new { Perigrafi = "Κλιμάκια Απριλίου", Katastasi = 3, LogosYpologismou = 1, ErgazomenoiYpologismouTotalCount = 2 });
        var span = new { SynoloImeron = 400, ImeresErgasias = 360 };
        foreach (var (eponimo, id) in new[] { ("Παπαδόπουλος", 7), ("Κωνσταντίνου", 8) })
            await ctx.Store("Ypologismos/YpologismosProsopikouErgazomenos", new
            {
                YpologismosProsopikouId = run["Id"], ErgazomenosId = id, Eponimo = eponimo, Onoma = "Νίκος",
                KlimakioSynolikiKatataksi = span, SynoloProipiresiasMisthologiou = span, KlimakioXronosPouDenProsmetrate = span,
                KlimakioYpologismouPleonazonXronos = span, KlimakioPlasmatikosXronos = span,
            });

        var app = ctx.RenderApp($"/YpologismosProsopikou/{run["Id"]}/");
        // The exclude button is found by a title that starts with Εξαιρεση, on the second
        // employee's row; a confirmation with Ναι follows.
        app.WaitForAssertion(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains("Κωνσταντίνου")).QuerySelector("button[title^='Εξαιρεση']")!.Click(), Wait);
        app.WaitForAssertion(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click(), Wait);

        // The excluded employee leaves the main list while the other stays.
        app.WaitForAssertion(() => Assert.DoesNotContain("Κωνσταντίνου Νίκος", app.Markup), Wait);
        Assert.Contains("Παπαδόπουλος Νίκος", app.Markup);

        await app.InvokeAsync(() => app.FindAll("a.nav-link").First(a => a.TextContent.Contains("Εξαιρούμενοι Εργαζόμενοι")).Click());
        // On the excluded tab, the employee's checkbox is ticked, and ΕΠΑΝΑΦΟΡΑ then restores the
        // ticked rows.
        app.WaitForAssertion(() => app.FindAll("tbody tr").Single(r => r.TextContent.Contains("Κωνσταντίνου Νίκος")).QuerySelector("input[type=checkbox]")!.Change(true), Wait);
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("ΕΠΑΝΑΦΟΡΑ")).Click());

        // Back among the calculation's employees, whose rows offer the exclusion.
        app.WaitForAssertion(() => Assert.NotNull(app.FindAll("tbody tr").Single(r => r.TextContent.Contains("Κωνσταντίνου Νίκος")).QuerySelector("button[title^='Εξαιρεση']")), Wait);
    }

    [Fact]
    public async Task A_running_calculation_opens_with_its_progress_so_far()
    {
        await using var ctx = await HrisContext.Start();
        var run = await ctx.Store(Calculations, new { Perigrafi = "Κλιμάκια Απριλίου", Katastasi = 2, LogosYpologismou = 1 });
        // The progress record is tied to the run by its Id and gives 3 of 10 employees done.
        await ctx.Store("YpologismosProsopikouProgress", new { YpologismosProsopikouId = run["Id"], YpologismenoiErgazomenoi = 3, SynoloErgazomenon = 10 });

        var app = ctx.RenderApp($"/YpologismosProsopikou/{run["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Έχουν υπολογισθεί 3 από 10", app.Find(".m-2").TextContent), Wait);
    }

    [Fact]
    public async Task A_calculation_whose_job_has_ended_opens_completed_with_its_employees_tab_enabled()
    {
        // withHub starts the hub, which RunJob needs to start the job.
        await using var ctx = await HrisContext.Start(withHub: true);
        var run = await ctx.Store(Calculations, new { Perigrafi = "Βαθμοί 2026", Katastasi = 1, LogosYpologismou = 1 });
        // The page's own HTTP service loads the run, so the job gets the same model the page would
        // send.
        var model = await ctx.Services.GetRequiredService<YpologismosHttpService>().GetYpologismosProsopikouById((int)run["Id"]!);
        await RunJob(ctx, (hub, end) => hub.OnYpologismosProsopikouProgressed += end, hub => hub.StartMazikoYpologismoProsopikouAsync(model));

        var app = ctx.RenderApp($"/YpologismosProsopikou/{run["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Υπολογισμός: Ολοκληρώθηκε", app.Markup), Wait);
        // The employees tab must not carry the disabled class once the job has ended.
        Assert.DoesNotContain("disabled", app.FindAll("a.nav-link").Single(a => a.TextContent.Contains("Σχετικοί Εργαζόμενοι")).ClassName);
    }

    [Fact]
    public async Task A_scoring_run_opens_completed_once_its_job_has_ended_and_counts_its_stored_employees()
    {
        await using var ctx = await HrisContext.Start(withHub: true);
        // The two stored employees below are the ones the finished job is expected to count.
        var run = await ctx.Store("Moriodotiseis", new { Perigrafi = "Προκήρυξη Διευθυντών", Katastasi = 6 });
        foreach (var ergazomenosId in new[] { 7, 8 })
            await ctx.Store("MoriodotiseisErgazomenoi", new { MoriodotisiId = run["Id"], ErgazomenosId = ergazomenosId });
        var model = await ctx.Services.GetRequiredService<MoriodotiseisHttpService>().GetById((int)run["Id"]!);
        await RunJob(ctx, (hub, end) => hub.OnYpologismosMoriodotisisProgressed += end, hub => hub.StartYpologismoMoriodotisisAsync(model));

        var app = ProsopikoScreens.Open(ctx, $"/Moriodotiseis/Edit/{run["Id"]}/");

        app.WaitForAssertion(() => Assert.Contains("Κατάσταση Υπολογισμού: Υπολογισμός Ολοκληρώθηκε", app.Find("h4.card-title").TextContent), Wait);
        Assert.Contains("ΕΠΑΝΑΥΠΟΛΟΓΙΣΜΟΣ", app.Markup);
        // The total is read back from the back end after the job, not from the page.
        Assert.Equal(2, (await ctx.Services.GetRequiredService<MoriodotiseisHttpService>().GetById((int)run["Id"]!)).SinoloErgazomenon);
    }

    /// <summary>
    /// Starts a job through the app's hub service, as its page does, and waits for the end the hub reports.
    /// </summary>
    private static async Task RunJob(HrisContext ctx, Action<ProsopikoSignalrService, EventHandler<YpologismosProgressDto>> listen, Func<ProsopikoSignalrService, Task> start)
    {
        // The hub service comes from the app's container, so the handler added here sees the
        // events the page would see.
        var hub = ctx.Services.GetRequiredService<ProsopikoSignalrService>();
        var ended = new TaskCompletionSource();
        // The handler is added before the hub starts and the job begins, so an event that comes
        // quickly is not missed. TrySetResult lets later events of the same kind pass without an
        // exception.
        listen(hub, (_, _) => ended.TrySetResult());
        await hub.InitHubAsync();
        await start(hub);
        // WaitAsync throws a TimeoutException if no event arrives within Wait, which fails the
        // test.
        await ended.Task.WaitAsync(Wait);
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(2, false, true)]
    [InlineData(0, true, true)]
    public async Task The_decision_tabs_follow_the_reason_of_the_calculation(int logos, bool klimakia, bool vathmoi)
    {
        await using var ctx = await HrisContext.Start();
        var run = await ctx.Store(Calculations, new { Perigrafi = "Υπολογισμός", Katastasi = 3, LogosYpologismou = logos });

        var app = ctx.RenderApp($"/YpologismosProsopikou/{run["Id"]}/");

        // Waiting for the excluded tab first makes sure the page has rendered before a missing tab
        // is taken as absent.
        app.WaitForAssertion(() => Assert.Contains("Εξαιρούμενοι Εργαζόμενοι", app.Markup), Wait);
        Assert.Equal(klimakia, app.Markup.Contains("Αποφάσεις Κλιμακίων"));
        Assert.Equal(vathmoi, app.Markup.Contains("Αποφάσεις Βαθμών"));
    }

    [Fact]
    public async Task The_employee_card_shows_the_employee_and_the_calculations_made_for_them()
    {
        await using var ctx = await HrisContext.Start();
        var ergazomenos = await ctx.Store("ErgazomenosProsopiko", new { Eponimo = "Γεωργίου", Onoma = "Μαρία", Kodikos = "E002", Katastasi = 1 });
        var span = new { SynoloImeron = 400, ImeresErgasias = 360 };
        // The row points at calculation Id 1 and carries that calculation's description itself,
        // which is what the card is expected to show.
        await ctx.Store("Ypologismos/YpologismosProsopikouErgazomenos", new
        {
            ErgazomenosId = ergazomenos["Id"], YpologismosProsopikouId = 1, YpologismosProsopikouPerigrafi = "Κλιμάκια Απριλίου",
            KlimakioSynolikiKatataksi = span, SynoloProipiresiasMisthologiou = span, KlimakioXronosPouDenProsmetrate = span,
            KlimakioYpologismouPleonazonXronos = span, KlimakioPlasmatikosXronos = span, VathmosSynolikiKatataksi = span,
            SynoloProipiresiasVathmologiou = span, VathmosXronosPouDenProsmetrate = span, TrexonVathmosPleonazonXronos = span, VathmosPlasmatikosXronos = span,
        });

        var app = ctx.RenderApp($"/Ergazomenos/{ergazomenos["Id"]}/");
        app.WaitForAssertion(() => Assert.Contains("Επεξεργασία: Γεωργίου Μαρία", app.Markup), Wait);
        // The tab link is waited for before clicking, since the card renders its tabs after it has
        // loaded the employee.
        app.WaitForAssertion(() => Assert.Contains(app.FindAll("a.k-link"), a => a.TextContent.Contains("Υπολογισμοί Εργαζομένου")), Wait);
        await app.InvokeAsync(() => app.FindAll("a.k-link").First(a => a.TextContent.Contains("Υπολογισμοί Εργαζομένου")).Click());

        app.WaitForAssertion(() => Assert.Contains("Κλιμάκια Απριλίου", app.Markup), Wait);
    }
}

/// <summary>
/// Rules the staff calculations hold.
/// </summary>
public class YpologismosRulesTests
{
    [Fact]
    public void A_decision_needs_its_number_and_dates_and_a_protocol_date_its_number()
    {
        // Only the protocol date is set, so the number and both dates are missing and the protocol
        // number becomes required too.
        var empty = new ApofasiKlimakiouValidator().Validate(new KlimakioApofasiDto { ProtokolloImerominia = DateTime.Today });
        // The grade decision has no protocol date, so its number and two dates are enough for it
        // to pass.
        var filled = new ApofasiVathmouValidator().Validate(new VathmosApofasiDto
        {
            ApofasiArithmos = "12/2026", ImerominiaApofasis = DateTime.Today, ImerominiaIschyos = DateTime.Today,
        });

        // Property names are compared in the order the validator reports them.
        Assert.Equal(new[] { "ApofasiArithmos", "ImerominiaApofasis", "ImerominiaIschyos", "ProtokolloArithmos" }, empty.Errors.Select(e => e.PropertyName));
        Assert.True(filled.IsValid);
    }

    [Theory]
    [InlineData(1, "fas fa-plus-circle", "primary")]
    [InlineData(2, "fas fa-clock", "info")]
    [InlineData(3, "fas fa-check-circle", "success")]
    [InlineData(4, "fas fa-times-circle", "danger")]
    [InlineData(5, "fas fa-lock", "secondary")]
    public void Each_state_of_a_calculation_has_its_icon_and_colour(int katastasi, string icon, string colour)
    {
        // The int from the row is cast to the state enum, so states 1 to 5 each map to one icon
        // and one Bootstrap colour.
        var state = (FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel.KatastasiYpologismou)katastasi;

        Assert.Equal(icon, FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services.YpologismosUtils.KatastasiYpologismouToIcon(state));
        Assert.Equal(colour, FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services.YpologismosUtils.KatastasiYpologismouToColor(state));
    }
}
