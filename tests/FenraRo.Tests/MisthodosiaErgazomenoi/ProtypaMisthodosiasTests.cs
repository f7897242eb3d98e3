using Bunit;
using FenraRo.Tests.HrisApp;
using Xunit;

namespace FenraRo.Tests.MisthodosiaErgazomenoi;

/// <summary>
/// The list of payroll templates.
/// </summary>
public class ProtypaMisthodosiasTests
{
    [Fact]
    public async Task The_list_shows_the_stored_templates_and_deletes_the_one_confirmed()
    {
        await using var ctx = await HrisContext.Start();
        var kept = await ctx.Store("ProtypoMisthodosias", new { KodikosTaldevel = "ΠΜ-1", Perigrafi = "Τακτικοί υπάλληλοι" });
        await ctx.Store("ProtypoMisthodosias", new { KodikosTaldevel = "ΠΜ-2", Perigrafi = "Ωρομίσθιοι" });

        var app = ctx.RenderApp("/Diaxeirisi/ProtypaMisthodosias");
        app.WaitForAssertion(() => Assert.Contains("Ωρομίσθιοι", app.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("Τακτικοί υπάλληλοι", app.Markup);

        await app.InvokeAsync(() => app.FindAll("tr").Single(r => r.TextContent.Contains("Ωρομίσθιοι")).QuerySelector("button.btn-outline-danger").Click());
        await app.InvokeAsync(() => app.FindAll("button").First(b => b.TextContent.Trim() == "Ναι").Click());

        app.WaitForAssertion(() => Assert.DoesNotContain("Ωρομίσθιοι", app.Markup), TimeSpan.FromSeconds(30));
        var stored = await ctx.BackEndClient.GetStringAsync("api/ProtypoMisthodosias/GetAll");
        Assert.DoesNotContain("Ωρομίσθιοι", stored);
        Assert.Contains((string)kept["Perigrafi"], stored);
    }
}
