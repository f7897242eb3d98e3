/*
 * Tests the payroll reports area by starting a fresh HrisContext, storing records through
 * ctx.Store, rendering the app at a route and waiting for the markup to show the stored data. The
 * two comparison tests share Compare, which opens the comparison page, ticks the row of each named
 * run, clicks the compare button and returns the rendered app so the test can read the result
 * window. Every context is disposed by await using, so no stored record carries over from one test
 * to the next.
 */
using Bunit;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.YpologismosMisthodosias;

/// <summary>
/// The payroll reports: their page and the criteria they start from.
/// </summary>
public class ProvolesTests
{
    [Fact]
    public async Task The_reports_page_leads_to_each_report_and_its_criteria_list_the_stored_pay_kinds()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("EidosMisthodosias", new { Perigrafi = "Τακτική Μισθοδοσία", KodikosEmfanisis = "01" });

        var page = ctx.RenderApp("/m/provoles");
        // The report list fills in asynchronously, so the count is retried for up to 30 seconds;
        // exactly four report links must appear.
        page.WaitForAssertion(() => Assert.Equal(4, page.FindAll(".list-group a").Count), TimeSpan.FromSeconds(30));
        Assert.Contains(page.FindAll(".list-group a"), a => a.GetAttribute("href") == "/m/provoles/synolaKatastaseonMisthodosias");

        var report = ctx.RenderApp("/m/provoles/ektyposigiatameia");
        // The criteria of this report must list the stored pay kind by its description, which
        // shows that the pay kinds are read from what is stored.
        report.WaitForAssertion(() => Assert.Contains("Τακτική Μισθοδοσία", report.Markup), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task The_comparison_of_two_runs_shows_what_is_stored_for_them()
    {
        await using var ctx = await HrisContext.Start();
        var april = await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Απριλίου", Etos = 2025, Minas = 4 });
        var may = await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Μαΐου", Etos = 2025, Minas = 5 });
        // The comparison points at the two runs through the Ids that Store returned, so it matches
        // the pair of runs ticked on screen.
        await ctx.Store("SygkrisiMisthodosion", new
        {
            YpologismosMithodosias1Id = (int)april["Id"], YpologismosMithodosias1Perigrafi = "Μισθοδοσία Απριλίου",
            YpologismosMithodosias2Id = (int)may["Id"], YpologismosMithodosias2Perigrafi = "Μισθοδοσία Μαΐου",
            Data = new[]
            {
                new
                {
                    ErgazomenosId = 3, ErgazomenosPerigrafi = "Παπαδόπουλος Νίκος",
                    YpologismosMithodosiasErgazomenos1Apodoxes = 1000m, YpologismosMithodosiasErgazomenos1Kratiseis = 100m, YpologismosMithodosiasErgazomenos1Daneia = 0m, YpologismosMithodosiasErgazomenos1Foroi = 50m,
                    YpologismosMithodosiasErgazomenos2Apodoxes = 1200m, YpologismosMithodosiasErgazomenos2Kratiseis = 120m, YpologismosMithodosiasErgazomenos2Daneia = 0m, YpologismosMithodosiasErgazomenos2Foroi = 60m,
                },
            },
        });

        var window = await Compare(ctx, "Μισθοδοσία Απριλίου", "Μισθοδοσία Μαΐου");

        window.WaitForAssertion(() => Assert.Contains("Παπαδόπουλος Νίκος", window.Find(".k-window").TextContent), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task The_comparison_of_two_runs_with_nothing_stored_for_them_shows_no_differences()
    {
        await using var ctx = await HrisContext.Start();
        await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Απριλίου", Etos = 2025, Minas = 4 });
        await ctx.Store("YpologismosMisthodosias", new { Perigrafi = "Μισθοδοσία Μαΐου", Etos = 2025, Minas = 5 });

        var window = await Compare(ctx, "Μισθοδοσία Απριλίου", "Μισθοδοσία Μαΐου");

        // Nothing is stored for this pair, so the window must show the no-differences message
        // instead of employee rows.
        window.WaitForAssertion(() => Assert.Contains("Δε βρέθηκαν διαφορές", window.Find(".k-window").TextContent), TimeSpan.FromSeconds(30));
    }

    private static async Task<IRenderedComponent<FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App>> Compare(HrisContext ctx, params string[] runs)
    {
        var app = ctx.RenderApp("/m/provoles/sygkrisiMisthodosion");
        foreach (var run in runs)
            app.WaitForAssertion(() => app.FindAll("tbody tr").First(r => r.TextContent.Contains(run)).QuerySelector("input[type=checkbox]")!.Change(true), TimeSpan.FromSeconds(30));
        // The click runs through InvokeAsync so that the compare handler runs on the renderer's
        // dispatcher before the window is read.
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Contains("Σύγκριση Μισθοδοσιών")).Click());
        return app;
    }
}
