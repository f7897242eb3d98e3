/*
 * Registers the WebAssembly client's services and returns whether authentication was set up.
 * RegisterBaseBlazorDI first settles the API base address and stores it on the shared
 * BlazorAppOptions, which the HTTP client setups, the menu service and the singleton registration
 * all use. It then adds two named HTTP clients, localization, logging, storage, UI and toaster
 * services, and calls _ConfigureAuthentication. The scoped HTTP services are added only when that
 * call returns true, because the authorized client they can use depends on the handler registered
 * there.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.Blazor.NorlaVex;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Localization;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster.Core.Models;
using System.Net.Http.Headers;
using FenraRo.AnthropinoDynamiko.Configuration;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;
using LocalStorage = FenraRo.Blazor.NorlaVex.Services.LocalStorage;

namespace FenraRo.AnthropinoDynamiko.FrontEnd;

public static class RegisterServices
{
    public static async Task<bool> RegisterBaseBlazorDI(IServiceCollection services, IWebAssemblyHostEnvironment hostEnvironment,BlazorAppOptions blazorAppOptions)
    {
        var baseAddress = hostEnvironment.BaseAddress.TrimEnd('/');
        Console.WriteLine(baseAddress);
        // When the app is served from local port 5431, API calls go to port 5430 instead.
        if (baseAddress == "https://localhost:5431") baseAddress = "https://localhost:5430";
        blazorAppOptions.BaseAddressUri = new Uri(baseAddress);

        // These setup lambdas run at client creation and read BaseAddressUri as stored above.
        services.AddHttpClient("default", client =>
        {
            client.BaseAddress = blazorAppOptions.BaseAddressUri;
            client.Timeout = TimeSpan.FromMinutes(1);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        });


        // Only this client passes requests through AuthorizedHandler, which
        // _ConfigureAuthentication registers as transient.
        services.AddHttpClient("authorizedClient", client =>
        {
            client.BaseAddress = blazorAppOptions.BaseAddressUri;
            client.Timeout = TimeSpan.FromMinutes(1);
            client.DefaultRequestHeaders.Accept.Add(new MediaTypeWithQualityHeaderValue("application/json"));
        }).AddHttpMessageHandler<AuthorizedHandler>();
        // Injecting a plain HttpClient yields a new "default" client without AuthorizedHandler.
        services.AddTransient(sp => sp.GetRequiredService<IHttpClientFactory>().CreateClient("default"));

        services.AddNorlaVex(blazorAppOptions.BaseAddressUri);
        services.AddSingleton(blazorAppOptions);

        services.AddLocalization(opts =>
        {
            opts.ResourcesPath = "Resources";
        });
        services.AddLogging(builder =>
        {
            builder.SetMinimumLevel(LogLevel.Information);
            // Categories starting with "System" log warnings and above; the rest log from
            // Information up.
            builder.AddFilter("System", LogLevel.Warning);
        });

        services.AddSingleton<ILocalStorage, LocalStorage>();
        services.AddSingleton<CookieService>();
        services.AddSingleton(srv => new FrontEndAppMenuService(blazorAppOptions));

        services.AddSingleton<Navigation>();
        // Lists build their own handler around their load call; one taken from the container has
        // no list to load.
        services.AddTransient(_ => new SubsetHandler(() => Task.CompletedTask));
        services.AddTelerikBlazor();


        services.AddSingleton<Telerik.Blazor.Services.ITelerikStringLocalizer, TaldevelTelerikStringLocalizer>();

        services.AddToaster(config =>
        {
            //Configuration
            config.PositionClass = "toast-bottom-left";
            config.PreventDuplicates = true;
            config.NewestOnTop = true;
        });

        var isAuthConfigured = await _ConfigureAuthentication(services, hostEnvironment, blazorAppOptions);
        if (isAuthConfigured)
        {
            //Services
            services.TryAddScoped<CrudHttpClient>();
            services.AddScoped<ConfigurationHttpService>();
            services.AddScoped<VersionsHttpService>();
            services.AddScoped<EkdoseisHttpService>();
            services.AddScoped<UsersHttpService>();
        }

        return isAuthConfigured;
    }

    private static async Task<bool> _ConfigureAuthentication(IServiceCollection services, IWebAssemblyHostEnvironment hostEnvironment,BlazorAppOptions blazorAppOptions)
    {
        services.AddAuthorizationCore();

        //Autenthication State Provider
        services.TryAddSingleton<AuthenticationStateProvider, HostAuthenticationStateProvider>();
        // Both types resolve to one instance; the cast needs the abstract registration to be a
        // HostAuthenticationStateProvider.
        services.TryAddSingleton(sp => (HostAuthenticationStateProvider)sp.GetRequiredService<AuthenticationStateProvider>());
        services.AddTransient<AuthorizedHandler>();

        // Always completes with true, so the scoped services are always registered.
        return await Task.FromResult(true);
    }
}
