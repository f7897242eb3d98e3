using Bunit;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using App = FenraRo.Finance.FrontEnd.App;
using FinanceProgram = FenraRo.Finance.FrontEnd.Program;
using StubBackEnd = FenraRo.BackEnd.Stub.BackEnd;

namespace FenraRo.Tests.Finance;

/// <summary>
/// The finance app as Program starts it, against the back-end stand-in run in the test; the user
/// signs in holding the one given role, or not at all.
/// </summary>
public sealed class FinanceContext : BunitContext
{
    private FinanceContext(WebApplication backEnd, HttpClient client)
    {
        BackEnd = backEnd;
        BackEndClient = client;
    }

    public WebApplication BackEnd { get; }

    /// <summary>
    /// The app's own client of the stand-in, signed in as the app is.
    /// </summary>
    public HttpClient BackEndClient { get; }

    public static async Task<FinanceContext> Start(string role = "TaldevelUser.Finance", bool signIn = true)
    {
        var backEnd = StubBackEnd.Create([], b =>
        {
            b.WebHost.UseTestServer();
            b.Configuration.Sources.Clear();
            b.Configuration.AddInMemoryCollection(new Dictionary<string, string> { ["User:Name"] = "admin", ["User:Roles:0"] = role });
        });
        await backEnd.StartAsync();
        var client = new HttpClient(new BrowserFetchHandler(backEnd.GetTestServer().CreateHandler())) { BaseAddress = backEnd.GetTestServer().BaseAddress };
        if (signIn)
        {
            var response = await client.GetAsync("api/account/login?returnUrl=/");
            client.DefaultRequestHeaders.Add("Cookie", response.Headers.GetValues("Set-Cookie").Select(c => c.Split(';')[0]));
        }

        var ctx = new FinanceContext(backEnd, client);
        ctx.JSInterop.Mode = JSRuntimeMode.Loose;
        // The test context's placeholders give way to the real authorization services.
        ctx.Services.RemoveAll<IAuthorizationService>();
        ctx.Services.RemoveAll<IAuthorizationPolicyProvider>();
        FinanceProgram.RegisterServices(ctx.Services, client.BaseAddress);
        ctx.Services.AddScoped(_ => client);
        return ctx;
    }

    /// <summary>
    /// Stores an item through the stand-in's Create route of the controller; returns it as
    /// stored, with its new Id.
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
}
