/*
 * Client for the Configurations API. It covers front-end options with an in-memory cache, reading
 * and saving all options, restarting the application, uploading an activation file, listing and
 * downloading log files, and system info. Most calls go through CrudHttpClient with toast
 * callbacks. The log download instead uses its underlying HttpClient directly and handles errors
 * itself.
 */
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Sotsera.Blazor.Toaster;
using FenraRo.Blazor.NorlaVex.Models;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Http;

namespace FenraRo.Blazor.NorlaVex.Services;

public class ConfigurationHttpService
{
    public readonly CrudHttpClient _crudHttpClient;
    public readonly ILogger<ConfigurationHttpService> _logger;
    public readonly IToaster _toaster;
    public const string baseUrl = "api/Configurations";
    public readonly Action<string, string> _toasterShowError;
    public string UpdateActivationFileUrl { get; set; } = "api/Configurations/UpdateActivationFile";

    public ConfigurationHttpService(CrudHttpClient crudHttpClient, ILogger<ConfigurationHttpService> logger, IServiceProvider serviceProvider)
    {
        _crudHttpClient = crudHttpClient;
        _logger = logger;
        _toaster = serviceProvider.GetRequiredService<IToaster>();
        // The URL argument is ignored, and only the error message is shown.
        _toasterShowError = (string url, string errorMsg) => { _toaster.Error(errorMsg, "Σφάλμα"); };
    }

    /// <summary>
    /// Cache for GetFrontEndOptions. It stays null until the first fetch and lives as long as this
    /// service instance.
    /// </summary>
    FrontEndOptions? _frontEndOptions { get; set; }
    /// <summary>
    /// Passing false forces a fresh request and overwrites the cache. A null result is stored too,
    /// so the next cached call fetches again.
    /// </summary>
    public async Task<FrontEndOptions?> GetFrontEndOptions(bool getFromCache = true)
    {
        if (getFromCache && _frontEndOptions is not null) return _frontEndOptions;
        _frontEndOptions = await _crudHttpClient.GetJson<FrontEndOptions>($"{baseUrl}/GetFrontEndOptions");
        return _frontEndOptions;
    }

    public async Task RestartApplication()
    {
        await _crudHttpClient.Get($"{baseUrl}/RestartApplication");
    }

    public async Task<List<ConfigurationGroupDto>> GetAllOptions()
    {
        return await _crudHttpClient.GetJson<List<ConfigurationGroupDto>>($"{baseUrl}/GetAllOptions");
    }
    public async Task UpdateAllOptions(List<ConfigurationGroupDto> lst)
    {
        await _crudHttpClient.PostJson($"{baseUrl}/UpdateAllOptions", lst,
            onSuccess: () => { _toaster.Success("Οι ρυθμίσεις αποθηκεύτηκαν.", "Ενημέρωση"); },
            onError: _toasterShowError
            );
    }

    public async Task UpdateActivationFile(IFormFile ActivationFile)
    {
        await _crudHttpClient.PostJson($"{baseUrl}/UpdateActivationFile", ActivationFile,
            onSuccess: () => { _toaster.Success("Έγινε εισαγωγή του αρχείου.", "Ενημέρωση"); },
            onError: _toasterShowError
            );
    }

    public async Task<List<LogFileInfoDto>> GetAvailableLogFiles()
    {
        return await _crudHttpClient.GetJson<List<LogFileInfoDto>>($"{baseUrl}/GetAvailableLogFiles");
    }

    /// <summary>
    /// Reads the raw bytes. A null or empty body is turned into an exception and treated as
    /// failure. Any exception, including an HTTP error from GetByteArrayAsync, shows its message in
    /// a toast, and then null is returned. So null means the download failed.
    /// </summary>
    public async Task<byte[]?> GetLogFile(string logFile)
    {
        var url = $"{baseUrl}/GetLogFile/{logFile}";
        try
        {
            var response = await _crudHttpClient.HttpClient.GetByteArrayAsync(url).ConfigureAwait(false);
            if (response != null && response.Length > 0)
            {
                return response;
            }
            else
                throw new Exception("Could Not Get File");
        }
        catch (Exception e)
        {
            _toaster.Error(e.Message, "Σφάλμα");
        }
        return null;

    }

    public async Task<TaldevelHostingInfo?> GetSystemInfo()
    {
        // Unlike the other reads in this class, this one passes the error callback, so a failure
        // shows a toast.
        return await _crudHttpClient.GetJson<TaldevelHostingInfo>($"{baseUrl}/GetSystemInfo", onError: _toasterShowError).ConfigureAwait(false);
    }
}
