using Bunit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Xunit;
using App = FenraRo.Finance.FrontEnd.App;
using FinanceProgram = FenraRo.Finance.FrontEnd.Program;
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;

namespace FenraRo.Tests.Finance;

/// <summary>
/// The finance app as Program starts it, against the back-end stand-in run in the test; the user
/// signs in holding the one given role, or not at all when it is null.
/// </summary>
public class FinanceAppTests
{
    [Theory]
    [InlineData("TaldevelUser.Finance", true)]
    [InlineData("TaldevelUser.Hr", false)]
    public async Task App_lets_in_only_the_finance_roles(string role, bool allowed)
    {
        await using var backEnd = await StartBackEnd(role);
        await using var ctx = await AppContext(backEnd, signIn: true);

        var app = ctx.Render<App>();

        if (allowed)
        {
            app.WaitForAssertion(() => Assert.Contains("<h2>Οικονομική Διαχείριση</h2>", app.Markup), TimeSpan.FromSeconds(10));
            Assert.Contains("Έσοδα", app.Find("#layout-menu").TextContent);
        }
        else
        {
            app.WaitForAssertion(() => Assert.Contains("Δεν μπορείτε να εισελθετε στην εφαρμογή", app.Markup), TimeSpan.FromSeconds(10));
            Assert.Empty(app.FindAll("#layout-menu"));
        }
    }

    [Fact]
    public async Task App_sends_a_visitor_to_sign_in_and_back()
    {
        await using var backEnd = await StartBackEnd("TaldevelUser.Finance");
        await using var ctx = await AppContext(backEnd, signIn: false);
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var app = ctx.Render<App>();

        app.WaitForAssertion(() => Assert.Equal("http://localhost/api/account/login?returnUrl=http://localhost/", navigation.Uri), TimeSpan.FromSeconds(10));
    }

    private static async Task<WebApplication> StartBackEnd(string role)
    {
        var backEnd = StubBackEnd.Create([], b =>
        {
            b.WebHost.UseTestServer();
            b.Configuration.Sources.Clear();
            b.Configuration.AddInMemoryCollection(new Dictionary<string, string> { ["User:Name"] = "admin", ["User:Roles:0"] = role });
        });
        await backEnd.StartAsync();
        return backEnd;
    }

    private static async Task<BunitContext> AppContext(WebApplication backEnd, bool signIn)
    {
        var client = backEnd.GetTestClient();
        if (signIn)
        {
            var response = await client.GetAsync("api/account/login?returnUrl=/");
            client.DefaultRequestHeaders.Add("Cookie", response.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));
        }

        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The test context's placeholders give way to the real authorization services.
        ctx.Services.RemoveAll<IAuthorizationService>();
        ctx.Services.RemoveAll<IAuthorizationPolicyProvider>();
        FinanceProgram.RegisterServices(ctx.Services, client.BaseAddress);
        ctx.Services.AddScoped(_ => client);
        return ctx;
    }
}
