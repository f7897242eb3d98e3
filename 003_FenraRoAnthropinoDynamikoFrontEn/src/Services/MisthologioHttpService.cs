/*
 * Sends subset (paging) requests for Klimakia records to the Misthologio API and returns the
 * matching page. Server errors are shown as one or more error toasts.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class MisthologioHttpService
{
    string baseUrl = "/api/Misthologio";
    CrudHttpClient _http;
    IToaster _toaster;
    Action<string, string> toasterShowError;
    public MisthologioHttpService(CrudHttpClient http, IToaster toaster)
    {
        _http = http;
        _toaster = toaster;
        // Error callback handed to the HTTP client. If the text, with single quotes removed,
        // starts with '[', it is parsed as a JSON string list and each entry gets its own toast.
        // If parsing fails, the whole text is shown as one toast.
        toasterShowError=(url, errorMsg) =>
        {
            if (errorMsg.Replace("'","").StartsWith("["))
            {
                List<string> errors;
                try { errors = JsonConvert.DeserializeObject<List<string>>(errorMsg); }
                catch (JsonException) { errors = new List<string> { errorMsg }; }
                foreach (var msg in errors)
                    toaster.Error(msg, "Σφάλμα");
            }
            else
                toaster.Error(errorMsg, "Σφάλμα");
        };
    }

    public async Task<Subset<KlimakioDto>> GetSubset(SubsetRequest subsetRequest)
    {
        var url = baseUrl + "/Klimakia/GetSubset";
        var result = await _http.PostJson<Subset<KlimakioDto>>(url, subsetRequest,null,toasterShowError);
        return result.Model;
    }
}
