/*
 * Starts the Blazor WebAssembly finance front end. Main builds the host, mounts App, has
 * RegisterServices fill the container and then runs the app. RegisterServices takes the base
 * address as a parameter and uses it both as the HttpClient's base and as the back-end URL, so
 * relative requests go back to the origin the app was served from. Most services are scoped, which
 * in WebAssembly means one instance for the app's lifetime.
 */
using Blazored.LocalStorage;
using FenraRo.Blazor.NorlaVex;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Services;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using FluentValidation;

namespace FenraRo.Finance.FrontEnd;

public class Program
{
    public static async Task Main(string[] args)
    {
        var builder = WebAssemblyHostBuilder.CreateDefault(args);
        // The selector names the host page element that App renders into, and startup fails if no
        // element matches it.
        builder.RootComponents.Add<App>("#app");

        RegisterServices(builder.Services, new Uri(builder.HostEnvironment.BaseAddress));

        // RunAsync keeps running for the app's lifetime, so code placed after it would not run
        // while the app is in use.
        await builder.Build().RunAsync();
    }

    /// <summary>
    /// The services that App, its layouts, the sign-in pages and the HTTP services ask for; the
    /// back end is the address the app was served from.
    /// </summary>
    public static void RegisterServices(IServiceCollection services, Uri baseAddress)
    {
        // A factory gives each scope its own client with this BaseAddress, so services can send
        // relative paths; with WebAssembly's single app scope, all of them share one client.
        services.AddScoped(sp => new HttpClient { BaseAddress = baseAddress });
        services.AddSingleton(new BlazorAppOptions { BackendUrl = baseAddress });

        // Authorization components such as AuthorizeView need these services together with the
        // AuthenticationStateProvider registered two lines below.
        services.AddAuthorizationCore();
        services.AddScoped<HostAuthenticationStateProvider>();
        // Forwards the abstract type to the concrete registration, so code asking for either type
        // gets the same instance within a scope, whereas two separate registrations would create
        // two instances.
        services.AddScoped<AuthenticationStateProvider>(sp => sp.GetRequiredService<HostAuthenticationStateProvider>());

        services.AddBlazoredLocalStorage();
        services.AddScoped<ILocalStorage, LocalStorage>();
        services.AddScoped<AppStateService>();
        services.AddToaster();
        services.AddNorlaVex(baseAddress);
        services.AddTelerikBlazor();

        // The forms' validators: those of the finance models and those of the app's view models.
        services.AddValidatorsFromAssemblyContaining<ApodeixhEsodonDtoValidator>();
        // Scans the front end's own assembly as well, registering each AbstractValidator it finds
        // as the IValidator of its model, scoped by default.
        services.AddValidatorsFromAssemblyContaining<Program>();

        services.AddScoped<CrudHttpClient>();
        services.AddScoped<TaldevelUiService>();
        services.AddScoped<EtosXrisisDataService>();
        services.AddScoped<EkdoseisHttpService>();
        services.AddScoped<EtosXrisisHttpService>();
        services.AddScoped<ApologismosHttpService>();
        services.AddScoped<XristesApiService>();
        services.AddScoped<ApodeixeisEsodonHttpService>();
        services.AddScoped<DynamicFiltersHttpSevice>();
        services.AddScoped<UserViewSettingsApiService>();
        services.AddScoped<XrimatikoiKatalogoiEggrafesHttpService>();
        services.AddScoped<MetroEispraxhsHttpService>();
        services.AddScoped<ConfigurationApiService>();
        services.AddScoped<ReportsHttpService>();
        services.AddScoped<PrintFiltersDataService>();
        services.AddScoped<AitiseisDapanonHttpService>();
        services.AddScoped<DimotikaDiamerismataDataService>();
        services.AddScoped<DimotikaDiamerismataHttpService>();
        services.AddScoped<DoyDataService>();
        services.AddScoped<DoyHttpService>();
        services.AddScoped<EidiAnagnoristikonEggrafonDataService>();
        services.AddScoped<EidiAnagnoristikonEggrafonHttpService>();
        services.AddScoped<EpaggelmataDataService>();
        services.AddScoped<EpaggelmataHttpService>();
        services.AddScoped<GrammateiaHttpService>();
        services.AddScoped<KaEsodonDataService>();
        services.AddScoped<KaEsodonHttpService>();
        services.AddScoped<KatastasiMetronEispraxhsHttpService>();
        services.AddScoped<KleisimoTameiouHttpService>();
        services.AddScoped<KrathseisEsodonHttpService>();
        services.AddScoped<OfeiletesDataService>();
        services.AddScoped<OfeiletesHttpService>();
        services.AddScoped<OikothenDataService>();
        services.AddScoped<OikothenHttpService>();
        services.AddScoped<OikothenListHttpService>();
        services.AddScoped<OptionsHttpService>();
        services.AddScoped<ParastatikaEsodwnHttpService>();
        services.AddScoped<ProiontaHttpService>();
        services.AddScoped<TriplotipaHttpService>();
        services.AddScoped<XrimatikiKatalogoiHttpService>();
        services.AddScoped<XrimatikoiKatalogoiEispraxeisHttpService>();
        services.AddScoped<YpalliloiHttpService>();
        services.AddScoped<TrapezesHttpService>();
    }
}
