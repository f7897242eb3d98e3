using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using System;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    /// <summary>
    /// Holds the salary-scale tables. Besides the base CRUD calls, it keeps a copy of the full list
    /// in browser local storage.
    /// </summary>
    [Authorize]
    public class PinakesKlimakionHttpService : CrudHttpService<PinakasKlimakionDto, int>
    {
        private ILocalStorage _localStorage;
        public PinakesKlimakionHttpService(CrudHttpClient http, IServiceProvider serviceProvider, ILocalStorage localStorage) : base(http, serviceProvider)
        {
            // Every inherited CRUD call builds on this base URL, so it must be set before any of
            // them runs.
            baseUrl = "/api/PinakesKlimakion";
            _localStorage = localStorage;
        }

        /// <summary>
        /// Λαμβάνει ένα υποσύνολο της βάσης πινάκων
        /// </summary>
        /// <param name="subsetRequest">
        /// Το <see cref="SubsetRequest"/> που περιγράφει τι είδους εγγραφές ζητούνται
        /// </param>
        /// <returns></returns>
        public new async Task<Subset<PinakasKlimakionDto>> GetListSubset(SubsetRequest subsetRequest)
        {
            // Hides the base GetListSubset with a call to the GetFullSubset endpoint, which is
            // POSTed with the request in the body. A null baseUrl yields a path with no prefix.
            var url = (this.baseUrl ?? String.Empty) + "/GetFullSubset";
            var result = await this.httpSvc.PostJson<Subset<PinakasKlimakionDto>>(url, subsetRequest, onError: this.toasterShowError);
            return result.Model;
        }

        /// <summary>
        /// Επιστρέφει έναν <see cref="List{PinakasKlimakionDto}">λίστα</see> από πίνακες κλιμακίων
        /// </summary>
        /// <returns></returns>
        public async Task<List<PinakasKlimakionDto>> GetPinakasKlimakionCached()
        {
            // This key happens to equal the endpoint URL. The same string is needed to find or
            // remove the entry elsewhere.
            const string cacheKey = "/api/PinakesKlimakion/GetFullSubset";
            List<PinakasKlimakionDto> cachedResult = null;
            // A missing key, a stored null and a stored empty list all lead to a fresh fetch below.
            if (_localStorage.ContainsKey(cacheKey)) { cachedResult = await _localStorage.GetItemAsync<List<PinakasKlimakionDto>>(cacheKey); }
            if (cachedResult == null || cachedResult.Count == 0)
            {
                // Fetches only the first 100 tables with no filter or sort, so any beyond that
                // never reach the cache.
                var subsetRequest = new SubsetRequest
                {
                    StartIndex = 0,
                    Length = 100,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>()
                };

                // A failed or empty response becomes an empty list, so callers never see null.
                var subsetResult = (await GetListSubset(subsetRequest))?.Data?.ToList() ?? new List<PinakasKlimakionDto>();

                // Even an empty list is stored. A later call then reads the empty list and
                // fetches again.
                _localStorage.SetItem(cacheKey, subsetResult);
                cachedResult = subsetResult;
            }

            return cachedResult;
        }
    }
}
