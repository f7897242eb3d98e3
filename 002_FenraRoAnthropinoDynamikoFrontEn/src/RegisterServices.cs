/*
 * Registers the Organogramma app's HTTP client services, user and auth services, and its domain
 * type provider in the dependency injection container. In Blazor WebAssembly, scoped services live
 * as long as the app in the browser, so each of these acts as one shared instance.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Microsoft.AspNetCore.Components.WebAssembly.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Telerik.DataSource;
using Microsoft.Extensions.Logging;
using System.Net.Http.Headers;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using Microsoft.Extensions.Configuration;
using FenraRo.Core.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp;
public static class RegisterServices
{
    /// <summary>
    /// Register the services used by the Organogramma app
    /// </summary>
    /// <param name="services"></param>
    public static void RegisterOrganogrammaServicesBlazorDI(IServiceCollection services)
    {

        services.AddScoped<ThesiHttpService>();
        services.AddScoped<MonadaHttpService>();
        services.AddScoped<ExternalNotificationsHttpService>();

        services.AddScoped<OrganogrammaHttpService>();
        services.AddScoped<OrganogrammaFiltersHttpService>();
        services.AddScoped<PairsHttpService>();
        services.AddScoped<ApografiHttpService>();
        services.AddScoped<AnaplirosiHttpService>();
        services.AddScoped<TopothetisiHttpService>();

        services.AddScoped<DinamikesProvolesHttpService>();

        services.AddScoped<UtilitiesOrganogrammaHttpService>();

        services.AddScoped<ErgazomenosHttpService>();
        // An open generic registration, so ErgazomenosHttpService<T> can be resolved for any T in
        // addition to the non-generic type above.
        services.AddScoped(typeof(ErgazomenosHttpService<>));

        services.AddScoped<IUserProfileHttpService, OrganogrammaUserProfileHttpService>();

        services.AddScoped<IUsersHttpService, UsersHttpService>();

        // Consumers ask for IAuthStateService and receive OrganogrammaAuthStateService.
        services.AddScoped<IAuthStateService, OrganogrammaAuthStateService>();

        // A singleton, so every consumer of IDomainTypeProvider shares the one Organogramma
        // provider.
        services.AddSingleton<FenraRo.AnthropinoDynamiko.DataModel.IDomainTypeProvider, FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions.DomainTypes.OrganogrammaDomainTypeProvider>();
    }

}
