/*
 * Registers the front end's HTTP and state services and its FluentValidation setup in a
 * dependency-injection container. The public method must run on the IServiceCollection before the
 * service provider is built. It adds each service with a scoped lifetime, then calls the private
 * helper, which changes FluentValidation's process-wide defaults and adds validators. Because
 * those defaults are static, they apply to every validator in the process, not only to the ones
 * registered here.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services.Http;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp
{
    public static class RegisterServices
    {
        /// <summary>
        /// Every service here is scoped, so each DI scope gets one instance that everything
        /// resolving it within that scope shares. In a Blazor app a scope usually spans a circuit
        /// or, in WebAssembly, the whole app.
        /// </summary>
        public static void RegisterProsopikoServicesBlazorDI(IServiceCollection services)
        {
            // This is the only registration bound to an interface, so consumers must ask for
            // IAuthStateService. If another registration of that interface is added after this
            // call, a single resolve returns the later one.
            services.AddScoped<IAuthStateService, ProsopikoAuthStateService>();
            // From here on, services are registered as their concrete classes, so components must
            // inject the class type itself. Asking for an interface these classes implement fails
            // to resolve unless it is registered separately.
            services.AddScoped<ProsopikoUsersHttpService>();
            services.AddScoped<CacheListsService>();
            services.AddScoped<ProsopikoConfigurationHttpService>();
            services.AddScoped<ErgazomenosProsopikoHttpService>();
            services.AddScoped<ErgazomenosProfileHttpService>();
            services.AddScoped<EtiketaHttpService>();
            services.AddScoped<TrapezaHttpService>();
            services.AddScoped<YgeionomikiEpitropiHttpService>();
            services.AddScoped<ErgodotisHttpService>();
            services.AddScoped<AitisiAdeiasEgkrisiRithmisiHttpService>();
            services.AddScoped<TroposEntaksisHttpService>();
            services.AddScoped<TroposApochorisisHttpService>();
            services.AddScoped<ErgazomenosEntaksiHttpService>();
            services.AddScoped<ErgazomenosApochorisiHttpService>();
            services.AddScoped<ErgazomenosEntaksiApochorisiHttpService>();
            services.AddScoped<ErgazomenosLogariasmosHttpService>();
            services.AddScoped<ArgiaHttpService>();
            services.AddScoped<AitisiAdeiasHttpService>();
            services.AddScoped<AitiologiaProypiresiasHttpService>();
            services.AddScoped<AitiologiaApoxorisisHttpService>();
            services.AddScoped<DBFileInfoHttpService>();
            services.AddScoped<EidosArgiasHttpService>();
            services.AddScoped<EidosAdeiasHttpService>();
            services.AddScoped<NotificationHttpService>();
            services.AddScoped<OrarioHttpService>();
            services.AddScoped<OrioAdeiasHttpService>();
            services.AddScoped<PairsProsopikoHttpService>();
            services.AddScoped<ProipiresiaHttpService>();
            services.AddScoped<UtilitiesHttpService>();
            services.AddScoped<YpiresiaskesMetavolesHttpService>();
            services.AddScoped<AmoivesPoinesHttpService>();
            services.AddScoped<ErgodotisLogariasmosHttpService>();
            services.AddScoped<EidosSymvasisHttpService>();
            services.AddScoped<EidikotitaHttpService>();
            services.AddScoped<KladosHttpService>();
            services.AddScoped<SymvasiHttpService>();
            services.AddScoped<StoicheiaSymvasisHttpService>();
            services.AddScoped<PinakesKlimakionHttpService>();
            services.AddScoped<PinakesVathmonHttpService>();
            services.AddScoped<EkpaideftikoIdrymaHttpService>();
            services.AddScoped<TitlosSpoudonHttpService>();
            services.AddScoped<EidosTitlouSpoudonHttpService>();
            services.AddScoped<GlossaHttpService>();
            services.AddScoped<EpimorfosiHttpService>();
            services.AddScoped<ForeasEpimorfosisHttpService>();
            services.AddScoped<SpoudiMelousHttpService>();
            services.AddScoped<AnapiriaMelousHttpService>();
            services.AddScoped<AnapiriaErgazomenouHttpService>();
            services.AddScoped<YpologismosHttpService>();
            services.AddScoped<OrometrisiHttpService>();
            services.AddScoped<DedoulevmenaHttpService>();
            services.AddScoped<AxiologiseisHttpService>();
            services.AddScoped<AxiologiseisErgazomenoiHttpService>();
            services.AddScoped<MoriodotiseisHttpService>();
            services.AddScoped<MoriodotiseisErgazomenoiHttpService>();
            services.AddScoped<EidosEggrafouHttpService>();
            services.AddScoped<ReportsHttpService>();
            services.AddScoped<ErgazomenoiEggrafaHttpService>();
            services.AddScoped<EkkremotitaHttpService>();
            services.AddScoped<MazikesEnergiesHttpService>();
            services.AddScoped<MisthologioHttpService>();
            // AddOptions registers IOptions<T> and related types so the options pattern is
            // available. It uses TryAdd, so calling it again elsewhere adds no duplicates.
            services.AddOptions();
            
            services.AddScoped<ArcheiaErganiHttpService>();
            // Validator setup is run from the same entry point, so a host needs only this one
            // call.
            _AddFluentValidation(services);
        }
        
        private static void _AddFluentValidation(IServiceCollection services)
        {
            // With Stop as the rule-level default, a rule ends at its first failing check, so a
            // property gets at most one message per rule. For example, NotEmpty().EmailAddress()
            // on an empty value reports only the NotEmpty message.
            FluentValidation.ValidatorOptions.Global.DefaultRuleLevelCascadeMode = CascadeMode.Stop;
            // Messages for built-in validators come from CustomLanguageManager, for every
            // validator in the process.
            FluentValidation.ValidatorOptions.Global.LanguageManager = new CustomLanguageManager();
            // Scans the assembly holding AitisiAdeiasValidator and registers each validator class
            // found there as IValidator<T>, with FluentValidation's default scoped lifetime.
            services.AddValidatorsFromAssemblyContaining<AitisiAdeiasValidator>();
            // Registered by its fully qualified concrete type, so pages can inject
            // ErganiArcheioValidator directly rather than only through IValidator<T>.
            services.AddScoped<FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Validators.ErganiArcheioValidator>();
        }
    }
}
