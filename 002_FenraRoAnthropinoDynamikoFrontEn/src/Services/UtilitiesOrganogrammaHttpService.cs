/*
 * Offers two utility calls over CrudHttpClient: uploading one file to a seed import endpoint and
 * downloading an export from a seed endpoint. The constructor builds _toasterShowError once, and
 * both methods pass it as their failure callback. That handler turns server error text into one or
 * more error toasts.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services
{
    public class UtilitiesOrganogrammaHttpService
    {
        protected readonly CrudHttpClient _http;
        protected readonly ILogger<UtilitiesOrganogrammaHttpService> _logger;
        protected readonly IToaster _toaster;
        protected readonly Action<string, string> _toasterShowError;

        public UtilitiesOrganogrammaHttpService(CrudHttpClient http, IToaster toaster, ILogger<UtilitiesOrganogrammaHttpService> logger)
        {
            _http = http;
            _logger = logger;
            _toaster = toaster;

            // The handler receives the URL and the error text but uses only the text.
            _toasterShowError = (url, errorMsg) =>
            {
                // Single quotes are removed only for this check, and parsing below uses the
                // original text. For example, ["A","B"] parses and yields two toasts "A" and "B",
                // while "[oops" fails to parse and is shown whole.
                if (errorMsg.Replace("'", "").StartsWith("["))
                {
                    // A body starting with "[" that is not a valid string array is shown as one
                    // message.
                    List<string> errorMessages;
                    try { errorMessages = JsonConvert.DeserializeObject<List<string>>(errorMsg); }
                    catch (JsonException) { errorMessages = new List<string> { errorMsg }; }
                    foreach (var errMsg in errorMessages)
                    {
                        _toaster.Error($"{errMsg}", $"Σφάλμα");
                    }
                }
                else
                {
                    _toaster.Error(errorMsg, $"Σφάλμα");
                }
            };

        }

        public async Task ImportErgazomenoiDataFromFile(TaldevelStreamContent taldevelStreamContent)
        {
            string baseUrlUtilities = $"/api/Seed/ErgazomenoiSeedFile";
            // These console lines mark the start and end of the upload.
            Console.WriteLine("ImportErgazomenousFromFile in");
            // PostFiles takes a list, so the single file is wrapped in a one-element list; the
            // bool response is not used.
            List<TaldevelStreamContent> filesUploaded = new List<TaldevelStreamContent>() { taldevelStreamContent };
            await _http.PostFiles<bool>(baseUrlUtilities, null, filesUploaded, null, _toasterShowError);
            Console.WriteLine("ImportErgazomenousFromFile done");
        }

        public async Task GetExportOrganogrammaData()
        {
            string baseUrlUtilities = $"/api/Seed/ExportOrganogrammaData";
            // Nothing is returned; the call passes null where another callback could go, and
            // failures reach the shared error handler.
            await _http.DownloadFile(baseUrlUtilities, null, _toasterShowError);
        }
    }
}
