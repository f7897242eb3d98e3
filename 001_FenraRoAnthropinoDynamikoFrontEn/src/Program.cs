/*
 * Starts the payroll Blazor WebAssembly front end. Main sets the Greek culture, registers services
 * through RegisterBlazorDI, builds the host, runs InitApp against the built container and only
 * then starts the host. Registration must therefore finish before Build, and menu setup and the
 * first employer-pairs request finish before any rendering. Registration adds shared base services
 * first, then payroll singletons that let one state object and one SignalR object answer for
 * several interfaces, then organogram, personnel and payroll HTTP services and the validators.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared.Auth;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.JsonSerializers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;
using FluentValidation;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using System.Globalization;
using Telerik.Blazor.Services;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Validators;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp;

public class Program
{
    /// <summary>
    /// Null until Main builds the host, then gives static access to the running host and its
    /// Services.
    /// </summary>
    public static WebAssemblyHost Host;

    public static async Task Main(string[] args)
    {
        // Sets the process-wide default culture and UI culture to el-GR, which governs how
        // numbers, dates and resources are formatted.
        CultureInfo.DefaultThreadCurrentCulture = new("el-GR");
        CultureInfo.DefaultThreadCurrentUICulture = new("el-GR");

        var builder = WebAssemblyHostBuilder.CreateDefault();
        builder.RootComponents.Add<App>("#app");
        builder.RootComponents.Add<HeadOutlet>("head::after");

        var blazorAppOptions = new BlazorAppOptions
        {
            AppTitle = "HRIS",
            HrApp = HrApp.Misthodosia
        };

        // Must run before Build, because services added after the provider is built are not
        // visible to it.
        await RegisterBlazorDI(builder.Services, builder.HostEnvironment, blazorAppOptions);

        Host = builder.Build();

        // Needs the built provider; any exception here, including a failed HTTP request, leaves
        // Main before RunAsync and the app never starts.
        await InitApp(Host.Services);

        // Set again after InitApp, so the el-GR defaults hold when the host starts even if startup
        // code assigned other defaults.
        CultureInfo.DefaultThreadCurrentCulture = new("el-GR");
        CultureInfo.DefaultThreadCurrentUICulture = new("el-GR");

        await Host.RunAsync();
    }

    public static async Task RegisterBlazorDI(IServiceCollection services,
                                              IWebAssemblyHostEnvironment hostEnvironment,
                                              BlazorAppOptions blazorAppOptions)
    {
        // The app-specific registrations below depend on this result; when it is false none are
        // added, and InitApp's GetRequiredService for IMisthodosiaAppStateService then throws.
        var success = await RegisterServices.RegisterBaseBlazorDI(services, hostEnvironment, blazorAppOptions);
        if (success)
        {
			services.AddSingleton<IFrontEndAppMenuDiscoveryService, MisthodosiaFrontEndAppMenuService>();
			services.AddSingleton<IMisthodosiaAppStateService, MisthodosiaAppStateService>();
			// These three factories return the IMisthodosiaAppStateService singleton, so the
			// generic, personnel and organogram interfaces share one state object and see each
			// other's changes.
			services.AddSingleton<IAppStateService>(x => x.GetRequiredService<IMisthodosiaAppStateService>());
			services.AddSingleton<IProsopikoAppStateService>(x => x.GetRequiredService<IMisthodosiaAppStateService>());
			services.AddSingleton<IOrganogrammaAppStateService>(x => x.GetRequiredService<IMisthodosiaAppStateService>());
			services.AddSingleton<ISidebarMenuManager, MisthodosiaSidebarMenuManager>();
			services.AddSingleton<MisthodosiaSignalrService>();
			// Both forward to the single MisthodosiaSignalrService instance, so payroll, personnel
			// and notification consumers share one connection object.
			services.AddSingleton<ProsopikoSignalrService>(di => di.GetRequiredService<MisthodosiaSignalrService>());
			services.AddSingleton<NotificationsSignalrService>(di => di.GetRequiredService<MisthodosiaSignalrService>());

			// Where modules add the same service type, a single resolution returns the last
			// registration, so payroll registrations take precedence over these two.
			OrganogrammaApp.RegisterServices.RegisterOrganogrammaServicesBlazorDI(services);
			ProsopikoApp.RegisterServices.RegisterProsopikoServicesBlazorDI(services);

			RegisterMisthodosiaServicesBlazorDI(services);
			
        }
    }

    private static void RegisterMisthodosiaServicesBlazorDI(IServiceCollection services)
    {
        // Adds the JSON converters during registration, before the host is built, so they are in
        // place before any HTTP service is used.
        HrJsonConverters.AddNewtonsoftJsonConverters();

        services.AddSingleton<IDomainTypeProvider, MisthodosiaDomainTypeProvider>();

        // In Blazor WebAssembly the root scope lives as long as the app, so these scoped services
        // behave in practice as one instance per running app.
        services.AddScoped<MisthodosiaConfigurationHttpService>();
        services.AddScoped<StoicheiaMisthodosiasHttpService>();
        services.AddScoped<StoicheioMisthodosiasEktyposiHttpService>();
        services.AddScoped<StoicheioMisthodosiasIstorikoHttpService>();
        services.AddScoped<PairsMisthodosiaHttpService>();
        services.AddScoped<ErgazomenosMisthodosiaHttpService>();
        services.AddScoped<OmadaYpologismouMisthodosiasHttpService>();
        services.AddScoped<StoicheioMisthodosiasOmadaHttpService>();
        services.AddScoped<YpologismosMisthodosiasHttpService>();
        services.AddScoped<IkaHttpService>();
        services.AddScoped<EidosMisthodosiasHttpService>();
        services.AddScoped<EidosMisthodosiasIstorikoHttpService>();
        services.AddScoped<TyposYpologismouHttpService>();
        services.AddScoped<ErgazomenosMisthodosiaHttpService>();
        services.AddScoped<ProtypaMisthodosiasHttpService>();
        services.AddScoped<KatigoriaForouHttpService>();
        services.AddScoped<ProtypoEidikisFormasAnalysisHttpService>();
        services.AddScoped<KlimakesForouHttpService>();
        services.AddScoped<EkptoseisForouHttpService>();
        services.AddScoped<ErgazomenoiMisthodosiaEggrafaHttpService>();
        services.AddScoped<KatastasiFmyHttpService>();
        services.AddScoped<SymvasiMisthodosiasHttpService>();
        services.AddScoped<SymvasiStoicheiaMisthodosiasHttpService>();
        services.AddScoped<SymvasiParametroiYpologismouMisthodosiasHttpService>();
        services.AddScoped<SymvasiStoicheiaTameiouAsfalisisHttpService>();
        services.AddScoped<EidosSymvasisStoicheioMisthodosiasHttpService>();
        services.AddScoped<EidosSymvasisMisthodosiaHttpService>();
        services.AddScoped<EapArcheiaHttpService>();
        services.AddScoped<EapForeisHttpService>();
        services.AddScoped<ApdArcheiaHttpService>();
        services.AddScoped<ApdProtypoHttpService>();
        services.AddScoped<MazikesEnergeiesMisthodosiasHttpService>();
        services.AddScoped<DaneioHttpService>();
        services.AddScoped<ProkatavoliHttpService>();
        services.AddScoped<AnadromikaHttpService>();
        services.AddScoped<ErgodotisMisthodosiaHttpService>();
        services.AddScoped<ErgodotisKadHttpService>();
        services.AddScoped<ProsopikoListsHttpService>();
        services.AddScoped<DaykHttpService>();
        services.AddScoped<ParousiologioHttpService>();

        _AddFluentValidation(services);
	}

    public static async Task InitApp(IServiceProvider services)
    {
        // Menu groups are built from providers created here directly, not from the
        // MisthodosiaFrontEndAppMenuService registered in the container.
        var frontEndAppMenuService = services.GetRequiredService<FrontEndAppMenuService>();

        var organogrammaFrontEndAppMenuService = new OrganogrammaFrontEndAppMenuService();
        var prosopikoFrontEndAppMenuService = new ProsopikoFrontEndAppMenuService();
        var misthodosiaFrontEndAppMenuService = new MisthodosiaFrontEndAppMenuService();

        frontEndAppMenuService.RegisterSubMenuItem("Δεδομένα μου", "fas fa-user", 5, new List<AppRole>(), misthodosiaFrontEndAppMenuService.GetProsopipoimeniPriroforisiMenuItems());
        frontEndAppMenuService.RegisterSubMenuItem("Μισθοδοσία", "fas fa-money-check", 10, new List<AppRole>(), misthodosiaFrontEndAppMenuService.GetMenuItems());
        frontEndAppMenuService.RegisterSubMenuItem("Προσωπικό", "far fa-address-card", 80, new List<AppRole>(), prosopikoFrontEndAppMenuService.GetMenuItems());
        frontEndAppMenuService.RegisterSubMenuItem("Οργανόγραμμα", "fas fa-th", 90, new List<AppRole>(), organogrammaFrontEndAppMenuService.GetMenuItems());
        frontEndAppMenuService.RegisterHelpItems(misthodosiaFrontEndAppMenuService.GetHelpItems());

        var misthodosiaState = services.GetRequiredService<IMisthodosiaAppStateService>();

        var ergHttpService = services.GetRequiredService<ErgodotisHttpService>();

        var configurationHttpService = services.GetRequiredService<ConfigurationHttpService>();
        // Awaited before RunAsync, so startup waits for this request; MisthodosiaLocalStorageState
        // asks for the employer pairs again when it initializes.
        await configurationHttpService.GetErgodotesPairsCached();
    }

    static void _AddFluentValidation(IServiceCollection services)
    {
        // With rule-level Stop, each rule halts at its first failing check, so a property gets at
        // most one error per rule.
        FluentValidation.ValidatorOptions.Global.DefaultRuleLevelCascadeMode = FluentValidation.CascadeMode.Stop;

        // Replaces the global message source, so default validation messages come from
        // CustomLanguageManager.
        FluentValidation.ValidatorOptions.Global.LanguageManager = new AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators.CustomLanguageManager();
        // Registers each validator class in the assembly containing EapArcheioValidator, so new
        // validators there need no extra line.
        services.AddValidatorsFromAssemblyContaining<EapArcheioValidator>();
	}
}
