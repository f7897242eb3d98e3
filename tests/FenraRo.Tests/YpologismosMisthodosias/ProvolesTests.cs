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
        page.WaitForAssertion(() => Assert.Equal(4, page.FindAll(".list-group a").Count), TimeSpan.FromSeconds(30));
        Assert.Contains(page.FindAll(".list-group a"), a => a.GetAttribute("href") == "/m/provoles/synolaKatastaseonMisthodosias");

        var report = ctx.RenderApp("/m/provoles/ektyposigiatameia");
        report.WaitForAssertion(() => Assert.Contains("Τακτική Μισθοδοσία", report.Markup), TimeSpan.FromSeconds(30));
    }
}
