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
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using App = FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.App;
using HrisProgram = FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Program;
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;

namespace FenraRo.Tests.HrisApp;

/// <summary>
/// The HRIS app as Program starts it (its services, then InitApp), against the back-end stand-in
/// run in the test, for the stand-in's user signed in or for a visitor.
/// </summary>
public sealed class HrisContext : BunitContext
{
    private HrisContext(WebApplication backEnd, HttpClient backEndClient)
    {
        BackEnd = backEnd;
        BackEndClient = backEndClient;
    }

    public WebApplication BackEnd { get; }

    /// <summary>
    /// Calls the stand-in directly, signed in as the app is.
    /// </summary>
    public HttpClient BackEndClient { get; }

    /// <summary>
    /// Starts the stand-in and the app's services; withHub serves the stand-in on a loopback port
    /// instead, so that the app's notifications hub service connects and its jobs report their end;
    /// stored stores items before the app starts, as for a browser opened once they are stored.
    /// </summary>
    public static async Task<HrisContext> Start(bool signIn = true, bool withHub = false, Func<HrisContext, Task> stored = null)
    {
        var backEnd = StubBackEnd.Create([], b => { if (withHub) b.WebHost.UseUrls("http://127.0.0.1:0"); else b.WebHost.UseTestServer(); });
        await backEnd.StartAsync();
        var address = withHub ? backEnd.Urls.First() + "/" : "http://localhost/";
        HttpMessageHandler Handler() => withHub ? new HttpClientHandler { UseCookies = false, AllowAutoRedirect = false } : backEnd.GetTestServer().CreateHandler();
        var client = new HttpClient(Handler()) { BaseAddress = new Uri(address) };
        string cookie = null;
        if (signIn)
        {
            var response = await client.GetAsync("api/account/login?returnUrl=/");
            cookie = string.Join("; ", response.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));
            client.DefaultRequestHeaders.Add("Cookie", cookie);
        }

        var ctx = new HrisContext(backEnd, client);
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The test context's placeholders give way to the app's own sign-in and authorization.
        ctx.Services.RemoveAll<AuthenticationStateProvider>();
        ctx.Services.RemoveAll<IAuthorizationService>();
        ctx.Services.RemoveAll<IAuthorizationPolicyProvider>();
        ctx.Services.AddSingleton<ILoggerProvider>(NullLoggerProvider.Instance);
        await HrisProgram.RegisterBlazorDI(ctx.Services, new HostEnvironment(address), new BlazorAppOptions { AppTitle = "HRIS", HrApp = HrApp.Misthodosia });
        foreach (var name in new[] { "default", "authorizedClient", "CrudHttpClient" })
        {
            ctx.Services.AddHttpClient(name)
               .ConfigurePrimaryHttpMessageHandler(() => new BrowserFetchHandler(Handler()))
               .ConfigureHttpClient(c => { if (cookie != null) c.DefaultRequestHeaders.Add("Cookie", cookie); });
        }
        if (stored != null) await stored(ctx);
        await HrisProgram.InitApp(ctx.Services);
        return ctx;
    }

    /// <summary>
    /// Stores an item through the stand-in's Create route of the controller (e.g. "Ergazomenos");
    /// returns it as stored, with its new Id.
    /// </summary>
    public async Task<JObject> Store(string controller, object item)
    {
        var response = await BackEndClient.PostAsync($"api/{controller}/Create",
            new StringContent(JsonConvert.SerializeObject(item), System.Text.Encoding.UTF8, "application/json"));
        response.EnsureSuccessStatusCode();
        return JObject.Parse(await response.Content.ReadAsStringAsync());
    }

    /// <summary>
    /// Renders the app at the route, as a browser opened there would.
    /// </summary>
    public IRenderedComponent<App> RenderApp(string route = "/")
    {
        Services.GetRequiredService<NavigationManager>().NavigateTo(route);
        return Render<App>();
    }

    protected override async ValueTask DisposeAsyncCore()
    {
        await base.DisposeAsyncCore();
        await BackEnd.DisposeAsync();
    }

    private sealed class HostEnvironment(string baseAddress) : IWebAssemblyHostEnvironment
    {
        public string Environment => "Development";
        public string BaseAddress => baseAddress;
    }
}
