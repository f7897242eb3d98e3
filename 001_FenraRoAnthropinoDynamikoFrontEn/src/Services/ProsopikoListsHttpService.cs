/*
 * Fetches the used Klimakio records from "/api/ProsopikoLists" and turns failures into toaster
 * error messages. The constructor builds one error callback, and GetAllUsedKlimakia hands it to
 * CrudHttpClient.GetJson. When the client reports error text that is a JSON string array, the
 * callback shows one toast per message, all with the same title.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.Core.Extensions;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    public class ProsopikoListsHttpService
    {
        private string baseUrl;
        private CrudHttpClient _http;
        private BlazorAppOptions _blazorAppOptions;
        private IToaster _toaster;

        /// <summary>
        /// Takes a URL and an error message, but the handler built in the constructor ignores the
        /// URL.
        /// </summary>
        private Action<string, string> toasterShowError;

        public ProsopikoListsHttpService(CrudHttpClient http, IToaster toaster, BlazorAppOptions blazorAppOptions)
        {
            this.baseUrl = "/api/ProsopikoLists";
            this._http = http;
            this._toaster = toaster;
            this._blazorAppOptions = blazorAppOptions;
            toasterShowError = new Action<string, string>((url, errorMsg) =>
            {
                // Quotes are stripped only for this test; the unchanged text is what gets parsed.
                // A message that starts with "[" but is not a JSON string list is shown whole.
                if (errorMsg.Replace("'", "").StartsWith("["))
                {
                    List<string> errors;
                    // For example, ["Missing code","Bad date"] gives two toasts, and "[]" gives
                    // none.
                    try { errors = JsonConvert.DeserializeObject<List<string>>(errorMsg); }
                    catch (JsonException) { errors = new List<string> { errorMsg }; }
                    foreach (string single in errors)
                        toaster.Error(single, "Σφάλμα");
                }
                else
                    toaster.Error(errorMsg, "Σφάλμα");
            });
        }
        public async Task<List<KlimakioDto>> GetAllUsedKlimakia()
        {
            string url = baseUrl + "/Klimakio/GetAllUsed";
            // No success callback is passed, so only failures reach the user, and the wrapper's
            // Model is returned as it comes.
            return (await this._http.GetJson<List<KlimakioDto>>(url,null, toasterShowError)).Model;
        }

     

    }
}
