/*
 * Builds a bUnit context wired like the front end. Its HttpClient comes either from an in-memory
 * test server running the back end or from a given handler. It also registers the toaster, cookie,
 * navigation, authentication and CRUD services. ThingDto and ThingsHttpService give the generic
 * CRUD code a concrete type bound to api/Things. Toasts are recorded in ShownToasts for tests to
 * read, and a started back end is disposed with the context.
 */
using Bunit;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using BackEndStub = FenraRo.BackEnd.Stub.BackEnd;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.TestHost;
using Microsoft.Extensions.DependencyInjection;
using Sotsera.Blazor.Toaster;

namespace FenraRo.Tests.FrontEnd;

public class ThingDto : EntityDto<int>
{
    public string Perigrafi { get; set; }
}

public class ThingsHttpService : CrudHttpService<ThingDto, int>
{
    /// <summary>
    /// Only the base URL is set; every route the base class calls is built under api/Things.
    /// </summary>
    public ThingsHttpService(CrudHttpClient http, IServiceProvider serviceProvider) : base(http, serviceProvider) => baseUrl = "api/Things";
}

/// <summary>
/// The front end's services as RegisterServices registers them, with HttpClient pointed at the
/// back-end stand-in running in the test.
/// </summary>
public sealed class FrontEndContext : BunitContext
{
    /// <summary>
    /// Null when a handler was given; disposal uses this to know whether there is a back end to
    /// dispose.
    /// </summary>
    private readonly WebApplication _backEnd;

    /// <param name="handler">Answers instead of the back end when given.</param>
    public FrontEndContext(HttpMessageHandler handler = null)
    {
        if (handler == null)
        {
            // Runs on the in-memory TestServer, so no port is opened. The start is waited on
            // synchronously because a constructor can't await.
            _backEnd = BackEndStub.Create([], b => b.WebHost.UseTestServer());
            _backEnd.StartAsync().GetAwaiter().GetResult();
        }
        // The test client already points at the server; a client built on a handler needs its own
        // base address so that relative routes such as api/Things resolve.
        Client = _backEnd?.GetTestClient() ?? new HttpClient(handler) { BaseAddress = new Uri("http://localhost/") };
        Services.AddSingleton(Client);
        Services.AddLogging();
        Services.AddToaster();
        // Registered after AddToaster, so IToaster resolves to this last registration: the
        // recording instance that tests inspect.
        Services.AddSingleton<IToaster>(Toaster);
        Services.AddSingleton<CookieService>();
        Services.AddSingleton<Navigation>();
        // Added, not tried: the test context holds a placeholder provider.
        Services.AddSingleton<AuthenticationStateProvider, HostAuthenticationStateProvider>();
        // The concrete type resolves to the same singleton as the abstraction, so tests can call
        // SignIn and SignOut on the instance the app uses.
        Services.AddSingleton(sp => (HostAuthenticationStateProvider)sp.GetRequiredService<AuthenticationStateProvider>());
        Services.AddScoped<CrudHttpClient>();
        Services.AddScoped<ThingsHttpService>();
    }

    public HttpClient Client { get; }

    public ShownToasts Toaster { get; } = new();

    public T Get<T>() => Services.GetRequiredService<T>();

    public async Task Seed(params string[] perigrafes)
    {
        // Items are created one at a time, each awaited, so they are stored in the order given.
        foreach (var perigrafi in perigrafes)
            await Get<ThingsHttpService>().Create(new ThingDto { Perigrafi = perigrafi });
    }

    protected override async ValueTask DisposeAsyncCore()
    {
        // Rendered components are disposed before the back end they may still call.
        await base.DisposeAsyncCore();
        if (_backEnd != null) await _backEnd.DisposeAsync();
    }
}
