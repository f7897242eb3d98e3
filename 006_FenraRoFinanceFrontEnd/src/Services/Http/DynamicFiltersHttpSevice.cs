/*
 * Posts a list of filter criteria to the DynamicFilters endpoint and returns the filled criteria.
 * It builds its own copy of CrudHttpClient's JSON-array-aware toast handler, but its request
 * passes an explicit onError, which replaces the shared client's default toast.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster;

namespace FenraRo.Finance.FrontEnd.Services.Http
{
    public class DynamicFiltersHttpSevice
    {
        protected readonly CrudHttpClient _crudHttpClient;
        protected readonly IToaster _toasterSrv;
        protected readonly Action<string, string> toasterShowError;

        protected string baseUrl { get; set; } = "/api/DynamicFilters/";

        public DynamicFiltersHttpSevice(CrudHttpClient crudHttpClient, IToaster toaster)
        {
            _toasterSrv = toaster;
            _crudHttpClient = crudHttpClient;

            // Same logic as CrudHttpClient's fallback: a message that starts with "[" is split
            // into one toast per entry, and anything else gives a single toast.
            toasterShowError = (string url, string errorMsg) =>
            {
                Console.WriteLine(errorMsg);
                try
                {
                    if (errorMsg.Replace("'", "").StartsWith("["))
                    {
                        List<string> errors = JsonConvert.DeserializeObject<List<string>>(errorMsg);
                        foreach (var error in errors)
                        {
                            toaster.Error(error, "Σφάλμα");
                        }
                    }
                    else
                        toaster.Error(errorMsg, "Σφάλμα");
                }
                catch (Exception)
                {
                    toaster.Error(errorMsg, "Σφάλμα");
                }
            };
        }

        /// <summary>
        /// On failure it returns null and shows one toast, with the message as the body and again
        /// after the prefix in the title.
        /// </summary>
        public async Task<ICollection<FilterCriteriaDto>> GetDynamicFiltersDataSets(List<FilterCriteriaDto> filters)
        {
            string url = baseUrl + "DynamicFiltersDataSets";
            return await _crudHttpClient.PostJson<ICollection<FilterCriteriaDto>>(url, filters, null,
                (string url, string ex) =>
                {
                    _toasterSrv.Error(ex, "Σφάλμα στην φόρτωση των φίλτρων: " + ex);
                });
        }
    }
}
