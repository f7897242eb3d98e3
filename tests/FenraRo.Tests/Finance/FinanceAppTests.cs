using Bunit;
using FenraRo.Finance.FrontEnd;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Xunit;
using FinanceProgram = FenraRo.Finance.FrontEnd.Program;
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;

namespace FenraRo.Tests.Finance;

/// <summary>
/// The finance app as Program starts it, against the back-end stand-in run in the test, signed in
/// as a user who holds the one given role.
/// </summary>
public class FinanceAppTests
{
    [Theory]
    [InlineData("TaldevelUser.Finance", true)]
    [InlineData("TaldevelUser.Hr", false)]
    public async Task App_lets_in_only_the_finance_roles(string role, bool allowed)
    {
        await using var backEnd = StubBackEnd.Create([], b =>
        {
            b.WebHost.UseTestServer();
            b.Configuration.Sources.Clear();
            b.Configuration.AddInMemoryCollection(new Dictionary<string, string> { ["User:Name"] = "admin", ["User:Roles:0"] = role });
        });
        await backEnd.StartAsync();
        var client = backEnd.GetTestClient();
        var signIn = await client.GetAsync("api/account/login?returnUrl=/");
        client.DefaultRequestHeaders.Add("Cookie", signIn.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));

        await using var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The test context's placeholders give way to the real authorization services.
        ctx.Services.RemoveAll<IAuthorizationService>();
        ctx.Services.RemoveAll<IAuthorizationPolicyProvider>();
        FinanceProgram.RegisterServices(ctx.Services, client.BaseAddress);
        ctx.Services.AddScoped(_ => client);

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
}
