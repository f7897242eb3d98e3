/*
 * Calls the server's SymvasiStoicheiaMisthodosias endpoints for the front end. Each method builds
 * a URL under one fixed base path, sends the request through the shared CrudHttpClient and returns
 * the result's Model. Every call is given the same error callback, which turns server error text
 * into toaster notifications. Only the update call also passes a success toast.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    [Authorize]
    public class SymvasiStoicheiaMisthodosiasHttpService
    {
        private readonly CrudHttpClient httpSvc;
        private readonly IToaster toaster;
        private readonly string baseUrl;
        /// <summary>
        /// Shared error handler given to every request. It receives the URL and the error text and
        /// shows the text as one or more error toasts.
        /// </summary>
        private readonly Action<string, string> toasterShowError;
        public SymvasiStoicheiaMisthodosiasHttpService(CrudHttpClient http, IServiceProvider serviceProvider)
        {
            baseUrl = "/api/SymvasiStoicheiaMisthodosias";
            this.httpSvc = http;
            toaster = serviceProvider.GetRequiredService<IToaster>();
            toasterShowError = ((url, errorMsg) =>
            {
                // Quotes are removed only for this check, and the unaltered text is what gets
                // parsed. For example, ["A","B"] yields two toasts, while text that fails to parse
                // is shown as a single toast.
                if (errorMsg.Replace("'", "").StartsWith("["))
                {
                    List<string> detailedErrors;
                    try { detailedErrors = JsonConvert.DeserializeObject<List<string>>(errorMsg); }
                    catch (JsonException) { detailedErrors = new List<string> { errorMsg }; }
                    // A null list produces no toast at all.
                    if (detailedErrors == null) return;

                    foreach (string error in detailedErrors)
                    {
                        toaster.Error(error, "Σφάλμα");
                    }
                }
                else
                {
                    toaster.Error(errorMsg, "Σφάλμα");
                }
            });
        }
        #region HttpService Methods


        public async Task Delete(int stoicheioSymvasisId)
        {

            // The id is sent as a path segment rather than as a query parameter.
            var url = $"{baseUrl}/Delete/{stoicheioSymvasisId}";
            await httpSvc.Delete(url, null, toasterShowError);
        }

        public async Task<List<SymvasiStoicheioMisthodosiasListDto>?> GetStoicheiaMisthodosiasBySymvasiIdAndEidosIdAsync(int symvasiId, int eidosmithodosiasId, DateTime? ImerominiaAnaforas)
        {
            // When no date is given, the parameter is left out entirely, so the server receives no
            // calculation date.
            var imerominiaYpologismouParam = ImerominiaAnaforas.HasValue
           ? $"&imerominiaYpologismou={ImerominiaAnaforas.Value.ToString("yyyy-MM-ddTHH:mm:ss")}" : string.Empty;
            var eidosMisthodosiasIdParam = $"&eidosMisthodosiasId={eidosmithodosiasId}";
            // The contract id is the first query parameter, which is why the other fragments begin
            // with &.
            var url = $"{baseUrl}/GetStoicheiaMisthodosiasBySymvasiIdAndEidosId?id={symvasiId}{eidosMisthodosiasIdParam}{imerominiaYpologismouParam}";
            var result = await httpSvc.GetJson<List<SymvasiStoicheioMisthodosiasListDto>?>(url, null, toasterShowError);
            return result.Model;
        }

        public async Task<List<SymvasiStoicheioMisthodosiasListDto>?> UpdateStoicheiaMisthodosiasAsync(SymvasiStoicheioMisthodosiasEditRequestDto dto)
        {
            var url = $"{baseUrl}/UpdateStoicheiaMisthodosias";
            var toastAction = () =>
            {
                toaster.Success("Η Αποθήκευση ολοκληρώθηκε", "Αποθήκευση");
            };
            // The success toast is passed as the success callback, next to the shared error
            // handler.
            var result = await httpSvc.PostJson<List<SymvasiStoicheioMisthodosiasListDto>?>(url, dto, toastAction, toasterShowError);
            return result.Model;
        }
        public async Task<List<SymvasiStoicheioMisthodosiasListDto>?> GetSymvasiStoicheioMisthodosiasListDtosForInsertAsync(CreateSymvasiStoicheioMisthodosiasListRequest dto)
        {
            var url = $"{baseUrl}/GetSymvasiStoicheioMisthodosiasListDtosForInsert";
            // No success callback is passed here, so fetching rows for insert shows no
            // confirmation toast.
            var result = await httpSvc.PostJson<List<SymvasiStoicheioMisthodosiasListDto>?>(url, dto, null, toasterShowError);
            return result.Model;
        }

      

        #endregion HttpService Methods
    }

}
