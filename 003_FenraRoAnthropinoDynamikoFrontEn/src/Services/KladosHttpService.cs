/*
 * Client for the /api/Klados endpoints. Beyond the inherited CRUD calls, it fetches the employees
 * of one branch and a two-list pre-2023 lookup directly. Branches with specialties and sectors go
 * through the injected organogram PairsHttpService cache, keyed by the full endpoint URL. Each Get
 * has a paired Clear method that passes the identical URL to _ClearCache, so the cache entry a Get
 * reads is the one its Clear targets.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class KladosHttpService : CrudHttpService<KladosDto, int>
    {
        /// <summary>
        /// Shared caching service from the organogram area; this class only hands it URLs as cache
        /// keys.
        /// </summary>
        private PairsHttpService _organogrammaPairsHttpService;

        public KladosHttpService(CrudHttpClient http, IServiceProvider serviceProvider, PairsHttpService organogrammaPairsHttpService) : base(http, serviceProvider)
        {
            baseUrl = "/api/Klados";
            _organogrammaPairsHttpService = organogrammaPairsHttpService;

        }

        public async Task<List<ErgazomenosSnapshotReport>> GetErgazomenousKladou(int kladosId)
        {
            var url = $"{this.baseUrl}/GetErgazomenousKladou/{kladosId}";
            var result = await this.httpSvc.GetJson<List<ErgazomenosSnapshotReport>>(url, null, this.toasterShowError);

            return result.Model;
        }

        public void ClearCachedKladousMeEidikotites()
        {
            // The string must match the one in GetKladousMeEidikotitesCached exactly, because the
            // URL is the cache key.
            _organogrammaPairsHttpService._ClearCache(this.baseUrl + "/GetKladousMeEidikotites");
        }


        public Task<List<KladosMeEidikotitesDto>> GetKladousMeEidikotitesCached()
        {
            // Returns the cache service's task directly, with no await, so errors and caching
            // behaviour are entirely those of _GetCachedData.
            return _organogrammaPairsHttpService._GetCachedData<List<KladosMeEidikotitesDto>>(this.baseUrl + "/GetKladousMeEidikotites");
        }

        public async Task<(List<KladosDto>, List<EidikotitaDto>)> GetKladousEidikotitesPrin2023()
        {
            var url = $"{this.baseUrl}/GetKladousEidikotitesPrin2023";

            // The JSON response has to fit a two-element tuple of lists, branches first and
            // specialties second.
            var result = await this.httpSvc.GetJson<(List<KladosDto>, List<EidikotitaDto>)>(url, null, this.toasterShowError);
            return result.Model;
        }


        public void ClearCachedTomeis()
        {
            // Same key-matching rule as ClearCachedKladousMeEidikotites, paired with GetTomeis.
            _organogrammaPairsHttpService._ClearCache(this.baseUrl + "/GetTomeis");
        }

        public Task<List<TomeasDto>> GetTomeis()
        {
            return _organogrammaPairsHttpService._GetCachedData<List<TomeasDto>>(this.baseUrl + "/GetTomeis");
        }
    }
}
