/*
 * Holds backend calls that belong to no single CRUD resource: an organogramma file upload and two
 * AitisiAdeias interval operations keyed by etos. It is not a CrudHttpService, so it builds its
 * own error callback from IToaster and passes it to each CrudHttpClient call.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class UtilitiesHttpService
{
    protected readonly CrudHttpClient _http;
    protected readonly ILogger<UtilitiesHttpService> _logger;
    protected readonly IToaster _toaster;
    protected readonly Action<string, string> _toasterShowError;

    public UtilitiesHttpService(CrudHttpClient http, IToaster toaster, ILogger<UtilitiesHttpService> logger)
    {
        _http = http;
        _logger = logger;
        _toaster = toaster;
        // The single quotes are removed only for the bracket test; the original text is what gets
        // parsed. "[\"a\",\"b\"]" gives two toasts titled Σφάλμα and "[]" gives none. "'[x]'"
        // passes the test but fails to parse, so it is shown whole in one toast, as is any text
        // without a leading bracket.
        _toasterShowError = (url, errorMsg) =>
        {
            if (errorMsg.Replace("'", "").StartsWith("["))
            {
                try
                {
                    var errList = JsonConvert.DeserializeObject<List<string>>(errorMsg);
                    foreach (var err in errList)
                        toaster.Error(err, "Σφάλμα");
                }
                catch (Newtonsoft.Json.JsonException)
                {
                    toaster.Error(errorMsg, "Σφάλμα");
                }
            }
            else
            {
                toaster.Error(errorMsg, "Σφάλμα");
            }
        };
    }

    public async Task ImportOrganogrammaData(TaldevelStreamContent taldevelStreamContent)
    {
        var url = $"/api/SeedProsopiko/ImportOrganogrammaData";
        Console.WriteLine("ImportOrganogrammaData in");
        var streamContentsList = new List<TaldevelStreamContent> { taldevelStreamContent };
        // PostFiles takes a list, so the one stream is wrapped in a list. No success callback is
        // passed and nothing is returned, so the caller learns of failure only through the error
        // toast.
        var res = await _http.PostFiles<bool>(url, null, streamContentsList, null, _toasterShowError);        
        Console.WriteLine("ImportOrganogrammaData done");
    }

    public async Task<List<AitisiAdeiasDiastimaCheckInfoDto>> CheckDiastimataAdeionValidity(int etos)
    {
        var url = $"/api/Adeia/AitisiAdeias/CheckDiastimataAdeionValidity/{etos}";
        var res = await _http.GetJson<List<AitisiAdeiasDiastimaCheckInfoDto>>(url, null, _toasterShowError);
        // The ?. makes a null response give null, not an exception, so callers must handle a null
        // list.
        return res?.Model;
    }
    
    public async Task<int> SetCorrectDiastimataAdeionKatharesImeres(DiorthosiDiastimatonRequest req)
    {
        var url = $"/api/Adeia/AitisiAdeias/SetCorrectDiastimataAdeionKatharesImeres";
        // Passed as PostJson's success callback, so this toast is shown only through that path,
        // never for errors.
        Action onSuccess = () => { _toaster.Success("Ενημερώθηκαν τα διαστήματα Αδειών"); };
        var res = await _http.PostJson<int>(url, req, onSuccess, _toasterShowError);
        // A null response or a null Model both give 0, so the caller cannot tell a failure from a
        // count of zero.
        return res?.Model ?? 0;
    }
    
}
