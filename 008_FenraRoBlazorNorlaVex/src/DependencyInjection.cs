using FenraRo.Blazor.NorlaVex.Services;
using Microsoft.Extensions.DependencyInjection;

namespace FenraRo.Blazor.NorlaVex;

public static class DependencyInjection
{
    /// <summary>
    /// Registers the named client and the scoped HTTP services; baseAddressUri becomes the base for
    /// every relative request made through "CrudHttpClient".
    /// </summary>
    public static IServiceCollection AddNorlaVex(this IServiceCollection services, Uri baseAddressUri)
    {
        services.AddHttpClient("CrudHttpClient", httpClient =>
        {
            httpClient.BaseAddress = baseAddressUri;

            // The minimum timespan for the period that the
            // server waits for the client to upload the
            // file is 5 minutes. This will help avoid server
            // timeouts from slow connections uploading the file.
            httpClient.Timeout = TimeSpan.FromMinutes(5);
        })
        .ConfigurePrimaryHttpMessageHandler(() => new HttpClientHandler()
        {
            AllowAutoRedirect = false
        });
        // Scoped, so each user circuit or request scope gets its own instance.
        services.AddScoped<CrudHttpClient>();
        services.AddScoped<CommonListsBaseHttpService>();
        services.AddScoped<ConfigurationHttpService>();
        services.AddScoped<DocsDmsService>();
        services.AddScoped<ReportsHttpService>();
        services.AddScoped<UsersHttpService>();
        services.AddScoped<IUsersManagementHttpService>(sp => sp.GetRequiredService<UsersHttpService>());
        services.AddScoped<VersionHttpService>();

        return services;
    }
}
