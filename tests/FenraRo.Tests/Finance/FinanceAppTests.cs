using Bunit;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.Finance;

/// <summary>
/// The finance start, for a user holding the one given role or for a visitor.
/// </summary>
public class FinanceAppTests
{
    [Theory]
    [InlineData("TaldevelUser.Finance", true)]
    [InlineData("TaldevelUser.Hr", false)]
    public async Task App_lets_in_only_the_finance_roles(string role, bool allowed)
    {
        await using var ctx = await FinanceContext.Start(role);

        var app = ctx.RenderApp();

        if (allowed)
        {
            app.WaitForAssertion(() => Assert.Contains("<h2>Οικονομική Διαχείριση</h2>", app.Markup), TimeSpan.FromSeconds(30));
            Assert.Contains("Έσοδα", app.Find("#layout-menu").TextContent);
            // The statement's measures draw only inside a statement, so the menu does not name them.
            Assert.DoesNotContain("Μέτρα Είσπραξης", app.Find("#layout-menu").TextContent);
        }
        else
        {
            app.WaitForAssertion(() => Assert.Contains("Δεν μπορείτε να εισελθετε στην εφαρμογή", app.Markup), TimeSpan.FromSeconds(30));
            Assert.Empty(app.FindAll("#layout-menu"));
        }
    }

    // The years on hand do not include the current calendar year; the one kept from before is used.
    [Theory]
    [InlineData("/")]
    [InlineData("/?EtosId=all")]
    public async Task App_shows_the_kept_working_year_when_the_current_year_is_not_open(string route)
    {
        await using var ctx = await FinanceContext.Start();
        ctx.Services.GetRequiredService<FenraRo.Finance.FrontEnd.Services.Data.EtosXrisisDataService>()
            .Set([new FenraRo.Finance.Core.Abstractions.FinanceEtosDto { Id = 7, Etos = "1999" }]);
        ctx.JSInterop.Setup<int?>("getFromLocalStorage", "selectedEtosXrisisId", -100).SetResult(7);

        var app = ctx.RenderApp(route);

        app.WaitForAssertion(() => Assert.Contains("1999", app.Find("#layout-menu button").TextContent), TimeSpan.FromSeconds(30));
    }

    [Fact]
    public async Task App_sends_a_visitor_to_sign_in_and_back()
    {
        await using var ctx = await FinanceContext.Start("TaldevelUser.Finance", signIn: false);
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var app = ctx.RenderApp();

        app.WaitForAssertion(() => Assert.Equal("http://localhost/api/account/login?returnUrl=http://localhost/", navigation.Uri), TimeSpan.FromSeconds(30));
    }
}
