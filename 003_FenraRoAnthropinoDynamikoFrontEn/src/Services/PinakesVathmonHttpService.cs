/*
 * Talks to the server's PinakesVathmon endpoints for an int-keyed CRUD DTO. The base class
 * supplies the standard calls, and this class adds a paged subset query, a lookup of VathmosDto
 * rows by table id and a cached full list. GetPinakasVathmonCached looks in local storage first
 * and falls back to GetListSubset. HTTP errors go to the inherited toaster handler.
 */
#nullable enable
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    [Authorize]
    public class PinakesVathmonHttpService : CrudHttpService<PinakasVathmonDto, int>
    {
        private ILocalStorage _localStorage;
        public PinakesVathmonHttpService(CrudHttpClient http, IServiceProvider serviceProvider, ILocalStorage localStorage)
            : base(http, serviceProvider)
        {
            // Every request URL in this class is built from baseUrl, except the cache key in
            // GetPinakasVathmonCached.
            this.baseUrl = "/api/PinakesVathmon";
            this._localStorage = localStorage;
        }

        public async Task<Subset<PinakasVathmonDto>?> GetListSubset(SubsetRequest subsetRequest)
        {
            // On failure the onError callback shows the error, and the caller gets result.Model as
            // received, which the signature allows to be null.
            var result = await this.httpSvc.PostJson<Subset<PinakasVathmonDto>>($"{this.baseUrl}/GetFullSubset", subsetRequest,
                           onError: this.toasterShowError);
            return result.Model;
        }

        public async Task<List<VathmosDto>?> GetVathmousByPinakasIdAsync(int pinakasVathmonId)
        {
            var result = await this.httpSvc.GetJson<List<VathmosDto>>($"{this.baseUrl}/GetVathmousByPinakasId/{pinakasVathmonId}",
                               onError: this.toasterShowError);
            return result.Model;
        }

        public async Task<List<PinakasVathmonDto>> GetPinakasVathmonCached()
        {
            // The key has the same text as the subset request URL but is written out, so changing
            // baseUrl leaves the key unchanged.
            var cacheKey = "/api/PinakesVathmon/GetFullSubset";
            List < PinakasVathmonDto? >? resultList = null;
            if (this._localStorage.ContainsKey(cacheKey))
            {
                resultList = await this._localStorage.GetItemAsync<List<PinakasVathmonDto?>>(cacheKey);
            }
            // Covers both a missing key and a stored entry that reads back as null.
            if (resultList == null)
            {
                // Asks for only the first 100 rows from index 0, with no filters or sorts, so only
                // those rows are returned and cached.
                SubsetRequest request = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 100,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>()
                };

                var result = await this.GetListSubset(request);

                // A failed request or missing data gives an empty list, which is returned but not
                // cached, so later calls ask the server again.
                resultList = result?.Data?.ToList() ?? new List<PinakasVathmonDto>();

                if (resultList.Count > 0)
                    this._localStorage.SetItem(cacheKey, resultList);
            }
            return resultList;
        }
    }
}
