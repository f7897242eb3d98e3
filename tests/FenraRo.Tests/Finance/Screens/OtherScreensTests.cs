using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Finance.Screens;

/// <summary>
/// The users, collection-measure statement, help, version and sign-in screens of the finance app.
/// </summary>
public class OtherScreensTests
{
    [Fact]
    public async Task Users_list_shows_the_stored_users()
    {
        await using var ctx = await FinanceContext.Start();
        await ctx.Store("Users", new { Onoma = "Ελένη", Eponymo = "Κωστοπούλου", Email = "ekost@dimos.gr" });

        var app = ctx.OpenFromHome("/diaxeirisi/xristes");

        app.WaitForAssertion(() => Assert.Contains("ekost@dimos.gr", app.Markup), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task Statement_of_collection_measures_opens_with_its_measures()
    {
        await using var ctx = await FinanceContext.Start();
        (await ctx.BackEndClient.PostAsync("api/katastasimetroneispraxhs/Create", new StringContent(
            "{\"AA\":14,\"Aitiologia\":\"Κατασχέσεις Μαρτίου\",\"HmeromhniaEkdoshs\":\"2026-03-10T00:00:00\"}", System.Text.Encoding.UTF8, "application/json"))).EnsureSuccessStatusCode();
        await ctx.Store("KatastasiMetronEispraxhsDetails", new { AA = 1, Eponymia = "Οικοδομική Θεσσαλίας", AFM = "800123456" });

        var app = ctx.OpenFromHome("/esoda/katastasimetroneispraxhs/1");

        app.WaitForAssertion(() => Assert.Contains("Οικοδομική Θεσσαλίας", app.Markup), TimeSpan.FromSeconds(30));
        Assert.Contains("Κατασχέσεις Μαρτίου", app.Markup);
    }

    [Theory]
    [InlineData("/help", "Εκδόσεις")]
    [InlineData("/diaxeirisi/versionupdater", "Ενημέρωση εφαρμογής")]
    public async Task Page_renders_its_content(string route, string text)
    {
        await using var ctx = await FinanceContext.Start();

        var app = ctx.OpenFromHome(route);

        app.WaitForAssertion(() => Assert.Contains(text, app.Markup), TimeSpan.FromSeconds(30));
    }

    // The sign-in round trip comes back to a local address only.
    [Theory]
    [InlineData("/RedirectTo?returnUrl=/esoda/oikothen", "http://localhost/esoda/oikothen")]
    [InlineData("/RedirectTo?returnUrl=https://elsewhere.example/", "http://localhost/")]
    public async Task Redirect_after_sign_in_goes_back_to_a_local_address_only(string route, string expected)
    {
        await using var ctx = await FinanceContext.Start();
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        ctx.RenderApp(route);

        await ctx.Eventually(() => Task.FromResult(navigation.Uri), uri => uri == expected);
        Assert.Equal(expected, navigation.Uri);
    }
}
