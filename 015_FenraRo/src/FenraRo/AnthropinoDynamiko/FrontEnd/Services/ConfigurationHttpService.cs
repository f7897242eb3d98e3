/*
 * Calls the server's configuration endpoints for the front end. Each method builds a URL under
 * "api/Configurations" (or "api/Pairs" for employers), passes it to the injected CrudHttpClient
 * and returns the deserialized Model where one is expected. Two results are kept in fields after
 * the first successful fetch: the front-end options and the employer pairs. Saves and cache
 * clearing report success through the toaster, and the log-options download reports errors through
 * a shared callback.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Models;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using ConfigurationGroupDto = FenraRo.AnthropinoDynamiko.Configuration.ConfigurationGroupDto;
using ConfigurationOptionDto = FenraRo.AnthropinoDynamiko.Configuration.ConfigurationOptionDto;
using LogFileInfoDto = FenraRo.AnthropinoDynamiko.Configuration.LogFileInfoDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

public class ConfigurationHttpService
{
    protected readonly CrudHttpClient crudHttpClient;
    protected IToaster _toaster { get; }

    const string baseUrl = "api/Configurations";
    public string UpdateActivationFileUrl { get; set; } = "api/Configurations/UpdateActivationFile";

    /// <summary>
    /// Error callback handed to DownloadFile. It receives the URL and the error text. It shows one
    /// toast per string when the text is a JSON string array, and otherwise shows one toast holding
    /// the whole text.
    /// </summary>
    protected readonly Action<string, string> _toasterShowError;

    private FrontEndOptions _frontEndOptions;
    private List<ErgodotisPlainDto> ErgodotesPairs;

    public ConfigurationHttpService(CrudHttpClient http, ILogger<ConfigurationHttpService> logger, IToaster toaster)
    {
        crudHttpClient = http;
        _toaster = toaster;
        _toasterShowError = (string url, string errorMsg) =>
        {
            // The quotes are removed only for this test; the original text is deserialized, so a
            // body that starts with "[" but is not a string array is shown as one message.
            if (errorMsg.Replace("'", "").StartsWith("["))
            {
                List<string> errors;
                try { errors = JsonConvert.DeserializeObject<List<string>>(errorMsg); }
                catch (JsonException) { errors = new List<string> { errorMsg }; }
                foreach (var error in errors)
                {
                    toaster.Error(error, "Σφάλμα");
                }
            }
            else
            {
                toaster.Error(errorMsg, "Σφάλμα");
            }
        };
    }

    public async Task<FrontEndOptions> GetFrontEndOptions(bool getFromCache = true)
    {
        // The cache is used only when getFromCache is true and a value is already stored. Passing
        // false always refetches and overwrites the field. If a fetch yields a null Model, the
        // field stays null, so the next call fetches again.
        if (getFromCache && _frontEndOptions != null) return _frontEndOptions;

        var url = $"{baseUrl}/GetFrontEndOptions";
        _frontEndOptions = (await crudHttpClient.GetJson<FrontEndOptions>(url)).Model;
        return _frontEndOptions;
    }

    public Task ClearCache()
    {
        var url = $"{baseUrl}/ClearCache";
        return crudHttpClient.Get(url, onSuccess: () =>
        {
            _toaster.Success("Ο καθαρισμός της Cache ολοκληρώθηκε επιτυχώς", "");
        });
    }

    public async Task GetAuthOptionsFile()
    {
        var url = $"{baseUrl}/AuthOptionsFile";

        // The callback receives any error text from the download and shows it as one or more error
        // toasts.
        await crudHttpClient.DownloadFile(url, null, _toasterShowError);
    }

    public Task RestartApplication()
    {
        var url = $"{baseUrl}/AppRestart";
        return crudHttpClient.Get(url);
    }

    public async Task<List<ConfigurationGroupDto>> GetAllOptions()
    {
        var url = $"{baseUrl}/GetAllOptions";
        return (await crudHttpClient.GetJson<List<ConfigurationGroupDto>>(url)).Model;
    }

    public Task UpdateAllOptions(List<ConfigurationGroupDto> lst)
    {
        var url = $"{baseUrl}/UpdateAllOptions";
        return crudHttpClient.PostJson(url, lst, onSuccess: () =>
        {
            _toaster.Success("Οι ρυθμίσεις αποθηκεύτηκαν με επιτυχία", "Αποθήκευση");
        });
    }

    public Task DeleteOptions(List<ConfigurationOptionDto> lst)
    {
        var url = $"{baseUrl}/DeleteOptions";
        return crudHttpClient.PostJson(url, lst, onSuccess: () =>
        {
            _toaster.Success("Οι ρυθμίσεις διαγράφηκαν με επιτυχία", "Επεξεργασία");
        });
    }

    public async Task<List<LogFileInfoDto>> GetAvailableLogFiles()
    {
        var url = $"{baseUrl}/GetAvailableLogFiles";
        return (await crudHttpClient.GetJson<List<LogFileInfoDto>>(url)).Model;
    }

    public async Task<byte[]> GetLogFile(string logFile)
    {
        // The file name becomes the last path segment exactly as given, for example "app.log"
        // gives "api/Configurations/GetLogFile/app.log".
        var url = $"{baseUrl}/GetLogFile/{logFile}";
        return await crudHttpClient.GetByteArrayAsync(url);
    }

    public async Task<List<ErgodotisPlainDto>> GetErgodotesPairsCached()
    {
        // The null check alone decides whether to fetch. A null Model is retried on the next call.
        // Once a list is stored, it is returned for the lifetime of this instance, because nothing
        // here resets it.
        if (ErgodotesPairs == null)
        {
            var url = "api/Pairs/Ergodotes";
            var rslt = await crudHttpClient.GetJson<List<ErgodotisPlainDto>>(url);
            ErgodotesPairs = rslt.Model;
        }
        return ErgodotesPairs;
    }

    public async Task<AppVersionInfoDto> GetAppVersion()
    {
        var url = $"{baseUrl}/GetAppVersion";
        return (await crudHttpClient.GetJson<AppVersionInfoDto>(url)).Model;
    }
}
