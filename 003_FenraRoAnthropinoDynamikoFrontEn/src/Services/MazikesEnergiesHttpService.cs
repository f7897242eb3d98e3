/*
 * Client for bulk employee operations under /api/MazikesEnergies. It uses CrudHttpClient directly
 * instead of the CRUD base class. The bulk calls post a request DTO, either as JSON or alongside
 * uploaded files, and return the list of error records the server sends back. The single-employee
 * calls and the template download return nothing and instead show a success toast from an
 * on-success callback. Every call passes the same error callback, built in the constructor, which
 * turns a server message into one or more error toasts.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using Sotsera.Blazor.Toaster.Core.Models;
using System.Net.Http.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class MazikesEnergiesHttpService
    {
        private string baseUrl = "/api/MazikesEnergies";

        private readonly CrudHttpClient _http;
        private readonly BlazorAppOptions _blazorAppOptions;

        private readonly IToaster _toaster;
        /// <summary>
        /// Takes the request URL and the error text; the lambda assigned below ignores the URL.
        /// </summary>
        private readonly Action<string, string> toasterShowError;



        public MazikesEnergiesHttpService(CrudHttpClient http, IToaster toaster, BlazorAppOptions blazorAppOptions)
        {
            this._http = http;
            this._toaster = toaster;
            _blazorAppOptions = blazorAppOptions;

            // Built once here so every request method reports errors the same way.
            toasterShowError = (url, errorMsg) =>
            {
                // Single quotes are stripped only for this test; the unstripped text is what gets
                // parsed. A message such as '["a"]' therefore passes the test, fails to parse as a
                // list, and is shown whole.
                if (errorMsg.Replace("'", "").StartsWith("["))
                {
                    // A string that starts with a bracket but is not a valid string array is
                    // shown as one message.
                    List<string> errors;
                    try { errors = JsonConvert.DeserializeObject<List<string>>(errorMsg); }
                    catch (JsonException) { errors = new List<string> { errorMsg }; }

                    // Each entry becomes its own toast, so ["a","b"] shows two errors, while an
                    // empty array [] shows none.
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



        public async Task<List<MazikiEnergeiaErrorDto>> MazikiLiksiErgazomenon(MazikiLiksiErgazomenonRequestDto requestDto, ICollection<TaldevelStreamContent> files)
        {
            var url = $"{baseUrl}/MazikiLiksiErgazomenon";

            // No success callback is passed, so no success toast appears; the caller must
            // interpret the returned error list.
            var result = await _http.PostFiles<List<MazikiEnergeiaErrorDto>>(url, requestDto, files, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<MazikiEnergeiaErrorDto>> MazikiProsthikiEtiketasSeSimvaseis(List<EisagogiEtiketasRequestDto> requestLst)
        {
            var url = $"{baseUrl}/MazikiProsthikiEtiketasSeSimvaseis";

            // The whole list of requests goes in one JSON body, and any failures come back in a
            // single error list.
            var result = await _http.PostJson<List<MazikiEnergeiaErrorDto>>(url, requestLst, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<MazikiEnergeiaErrorDto>> MazikiParatasiErgazomenon(MazikiParatasiErgazomenonRequestDto requestDto, ICollection<TaldevelStreamContent> files)
        {
            var url = $"{baseUrl}/MazikiParatasiErgazomenon";

            // Mirrors MazikiLiksiErgazomenon: DTO plus files, no success toast, returns the error
            // records.
            var result = await _http.PostFiles<List<MazikiEnergeiaErrorDto>>(url, requestDto, files, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<MazikiEnergeiaErrorDto>> MazikiEpanenarksiErgazomenon(MazikiEpanenarksiErgazomenonRequestDto requestDto)
        {
            var url = $"{baseUrl}/MazikiEpanenarksiErgazomenon";

            // JSON only, with no files, unlike the other bulk calls that take attachments.
            var result = await _http.PostJson<List<MazikiEnergeiaErrorDto>>(url, requestDto, null, toasterShowError);

            return result.Model;
        }

        public async ValueTask LiksiErgazomenou(LiksiErgazomenouRequestDto requestDto, ICollection<TaldevelStreamContent> files)
        {
            var url = $"{baseUrl}/LiksiErgazomenou";

            // The bool result is discarded; the user learns the outcome only from the success or
            // error toast.
            var result = await _http.PostFiles<bool>(url, requestDto, files, () =>
            {
                _toaster.Success("Η λήξη των εργαζομένων ολοκληρώθηκε με επιτυχία!", "Λήξη Εργαζομένων");
            }, toasterShowError);
        }

        public async ValueTask ParatasiErgazomenou(ParatasiErgazomenouRequestDto requestDto, ICollection<TaldevelStreamContent> files)
        {
            var url = $"{baseUrl}/ParatasiErgazomenou";

            // Same shape as LiksiErgazomenou: the result is ignored and feedback comes through
            // toasts.
            var result = await _http.PostFiles<bool>(url, requestDto, files, () =>
            {
                _toaster.Success("Η παράταση των εργαζομένων ολοκληρώθηκε με επιτυχία!", "Παράταση Εργαζομένων");
            }, toasterShowError);
        }

        public async ValueTask GetProtypoExcel()
        {
            var url = $"{baseUrl}/GetProtypoExcel";

            // Saving the file is left to DownloadFile; this method only adds the toasts.
            await _http.DownloadFile(url, () =>
            {
                _toaster.Success("Η λήψη του Πρότυπου Excel ολοκληρώθηκε με επιτυχία!", "Λήψη Πρότυπου Excel");
            }, toasterShowError);
        }

        public async Task<List<ErgazomenosProsopikoExcel>> UploadExcelErgazomenon(ICollection<TaldevelStreamContent> files)
        {
            var url = $"{baseUrl}/UploadExcelErgazomenon";

            // The request DTO is null, so only the files are sent; the returned rows come from the
            // server's reading of the upload.
            var result = await _http.PostFiles<List<ErgazomenosProsopikoExcel>>(url, null, files, () =>
            {
                _toaster.Success("Το ανέβασμα του αρχείου ολοκληρώθηκε με επιτυχία!", "Έναρξη Εργαζομένων");
            }, toasterShowError);

            return result.Model;

        }



    }
}
