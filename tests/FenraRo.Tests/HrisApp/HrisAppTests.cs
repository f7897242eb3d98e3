using Bunit;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Xunit;
using App = FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App;
using HrisProgram = FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Program;
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;

namespace FenraRo.Tests.HrisApp;

/// <summary>
/// The HRIS app as Program starts it (its services, then InitApp), against the back-end stand-in
/// run in the test, for the stand-in's user signed in or for a visitor.
/// </summary>
public class HrisAppTests
{
    [Fact]
    public async Task A_signed_in_user_reaches_the_home_page_with_the_four_menus()
    {
        await using var backEnd = await StartBackEnd();
        await using var ctx = await AppContext(backEnd, signIn: true);

        var app = ctx.Render<App>();

        app.WaitForAssertion(() => Assert.Contains("ΤΟ ΠΡΟΦΙΛ ΜΟΥ", app.Markup), TimeSpan.FromSeconds(10));
        var menu = app.Find(".app-sidebar").TextContent;
        Assert.All(new[] { "Δεδομένα μου", "Μισθοδοσία", "Προσωπικό", "Οργανόγραμμα" }, title => Assert.Contains(title, menu));
    }

    [Fact]
    public async Task Every_service_the_app_registers_can_be_made()
    {
        await using var backEnd = await StartBackEnd();
        await using var ctx = await AppContext(backEnd, signIn: false);
        var services = new ServiceCollection();
        foreach (var service in ctx.Services) services.Add(service);

        using var provider = services.BuildServiceProvider(new ServiceProviderOptions { ValidateOnBuild = true });
    }

    [Fact]
    public async Task A_visitor_is_sent_to_sign_in_and_back()
    {
        await using var backEnd = await StartBackEnd();
        await using var ctx = await AppContext(backEnd, signIn: false);
        var navigation = ctx.Services.GetRequiredService<NavigationManager>();

        var app = ctx.Render<App>();

        app.WaitForAssertion(() => Assert.Equal("http://localhost/api/account/login?returnUrl=http%3A%2F%2Flocalhost%2F", navigation.Uri), TimeSpan.FromSeconds(10));
    }

    private static async Task<WebApplication> StartBackEnd()
    {
        var backEnd = StubBackEnd.Create([], b => b.WebHost.UseTestServer());
        await backEnd.StartAsync();
        return backEnd;
    }

    private static async Task<BunitContext> AppContext(WebApplication backEnd, bool signIn)
    {
        string cookie = null;
        if (signIn)
        {
            var response = await backEnd.GetTestClient().GetAsync("api/account/login?returnUrl=/");
            cookie = string.Join("; ", response.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));
        }

        var ctx = new BunitContext();
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The test context's placeholders give way to the app's own sign-in and authorization.
        ctx.Services.RemoveAll<AuthenticationStateProvider>();
        ctx.Services.RemoveAll<IAuthorizationService>();
        ctx.Services.RemoveAll<IAuthorizationPolicyProvider>();
        ctx.Services.AddSingleton<ILoggerProvider>(NullLoggerProvider.Instance);
        await HrisProgram.RegisterBlazorDI(ctx.Services, new HostEnvironment(), new BlazorAppOptions { AppTitle = "HRIS", HrApp = HrApp.Misthodosia });
        foreach (var name in new[] { "default", "authorizedClient" })
        {
            ctx.Services.AddHttpClient(name)
               .ConfigurePrimaryHttpMessageHandler(() => backEnd.GetTestServer().CreateHandler())
               .ConfigureHttpClient(c => { if (cookie != null) c.DefaultRequestHeaders.Add("Cookie", cookie); });
        }
        await HrisProgram.InitApp(ctx.Services);
        return ctx;
    }

    private sealed class HostEnvironment : IWebAssemblyHostEnvironment
    {
        public string Environment => "Development";
        public string BaseAddress => "http://localhost/";
    }
}
