/*
 * Fetches the id–text pair lists used for payroll lookups, each from its own route under
 * api/Pairs, extending the personnel pair service. Most methods build a fixed relative URL, call
 * httpSvc.GetJson with a null second argument and the inherited toasterShowError, and return the
 * response's Model unchanged. GetTyposYpologismouAsync is different because it goes through the
 * inherited _GetCachedData. The supplementary-insurance categories are also different because a
 * field holds them after their first load. Two routes carry a path value: a bool flag and an
 * employee id.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    /// <summary>
    /// Adds payroll lookups to the inherited pair methods and keeps only one field of its own.
    /// </summary>
    public class PairsMisthodosiaHttpService : PairsProsopikoHttpService
    {
        /// <summary>
        /// Holds the cache for GetKatigoriesAsfalistikonEisforonEpikourikisCachedAsync. A null
        /// value means nothing is loaded yet, and the cache lasts as long as this service instance.
        /// </summary>
        private List<Pair<int, string>> KatigoriesAsfalistikonEisforonEpikourikis;

        /// <summary>
        /// Only forwards its dependencies to the base. The logger is typed for the base class to
        /// match the base constructor's parameter.
        /// </summary>
        public PairsMisthodosiaHttpService(
            CrudHttpClient http, 
            ILogger<PairsProsopikoHttpService> logger,
            IServiceProvider serviceProvider,
            ILocalStorage localStorage) : base(http, logger, serviceProvider, localStorage)
        {
        }

        /// <summary>
        /// The uncached methods below all follow this pattern. They return result.Model as it is,
        /// with no null check or copy here, so callers must handle whatever GetJson leaves in it.
        /// </summary>
        public async Task<List<Pair<int, string>>> GetEidiMistodosiasAsync()
        {
            var url = "api/Pairs/EidiMisthodosias";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        /// <summary>
        /// Several route segments differ from their method names, as here, so match server
        /// endpoints by the URL string and not by the method name.
        /// </summary>
        public async Task<List<Pair<int, string>>> GetOmadaStoicheiouMisthodosiasAsync()
        {
            var url = "api/Pairs/OmadesStoicheiouMisthodosias";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        /// <summary>
        /// The keys of this list are strings, as in the other Pair&lt;string, string&gt; methods,
        /// while most lookups here use int keys.
        /// </summary>
        public async Task<List<Pair<string, string>>> GetOmadesStoicheiouMisthodosiasForParametroAsync()
        {
            var url = "api/Pairs/OmadesStoicheiouMisthodosiasForParametro";

            var result = await httpSvc.GetJson<List<Pair<string, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetOmadesStoicheiouMisthodosiasForStoicheioMisthodosiasPairsAsync()
        {
            var url = "api/Pairs/OmadesStoicheiouMisthodosiasForStoicheioMisthodosias";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetOmadesYpologismouMisthodosiasAsync(bool onlyActive = false)
        {
            // C# formats the bool as True or False, so the default call requests
            // api/Pairs/OmadesYpologismouMisthodosias/False.
            var url = $"api/Pairs/OmadesYpologismouMisthodosias/{onlyActive}";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public Task<List<Pair<int, string>>> GetTyposYpologismouAsync()
        {
            // This is the only path here with a leading slash and the only one loaded through
            // _GetCachedData. The method is not async because it returns that task directly.
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/TyposYpologismou");
        }

        public async Task<List<Pair<int, string>>> GetProtypaApdAsync()
        {
            var url = "api/Pairs/ProtypaApd";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetEapPeriodoiPliromisAsync()
        {
            var url = "api/Pairs/EapPeriodoiPliromis";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<string, string>>> GetEapForeisKratiseonAsync()
        {
            var url = "api/Pairs/EapForeisKratiseon";

            var result = await httpSvc.GetJson<List<Pair<string, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetEapKodikousApodoxonAsync()
        {
            var url = "api/Pairs/EapKodikoiApodoxon";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetEapTypousApodoxonAsync()
        {
            var url = "api/Pairs/EapTypoiApodoxon";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetEapEidiSymvasis()
        {
            var url = "api/Pairs/EapEidiSymvasis";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetProtypaMistodosiasAsync()
        {
            var url = "api/Pairs/ProtypaMistodosias";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        /// <summary>
        /// After the first load, calls return the list from the field and send no request. A null
        /// result is stored as null, so the next call fetches again.
        /// </summary>
        public async Task<List<Pair<int, string>>> GetKatigoriesAsfalistikonEisforonEpikourikisCachedAsync()
        {
            if (KatigoriesAsfalistikonEisforonEpikourikis == null)
            {
                // Stores the awaited Model as it is, null included.
                KatigoriesAsfalistikonEisforonEpikourikis = await GetKatigoriesAsfalistikonEisforonEpikourikisAsync();
            }

            return KatigoriesAsfalistikonEisforonEpikourikis;
        }

        /// <summary>
        /// This method is private, so callers reach this list only through the cached method.
        /// </summary>
        private async Task<List<Pair<int, string>>> GetKatigoriesAsfalistikonEisforonEpikourikisAsync()
        {
            var url = "api/Pairs/KatigoriesAsfalistikonEisforonEpikourikis";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetKatigoriesAsfalistikonEisforonPronoiasAsync()
        {
            var url = "api/Pairs/KatigoriesAsfalistikonEisforonPronoias";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetKatigoriesForou()
        {
            var url = "api/Pairs/KatigoriesForou";

            var result = await httpSvc.GetJson<List< Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetTameiaPairs()
        {
            var url = "api/Pairs/Tameia";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetIkaKadApdAsync()
        {
            var url = "api/Pairs/IkaKadApd";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<string, string>>> GetIkaPaketaKalypsisAsync()
        {
            var url = "api/Pairs/IkaPaketaKalypsis";

            var result = await httpSvc.GetJson<List<Pair<string, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        /// <summary>
        /// The route spelling here is Apodoxwn, unlike the Eap and Fmy routes that use Apodoxon,
        /// and each URL must match its endpoint exactly.
        /// </summary>
        public async Task<List<Pair<int, string>>> GetIkaTypousApodoxwnAsync()
        {
            var url = "api/Pairs/IkaTypoiApodoxwn";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<string, string>>> GetIkaTypousApodoxwnKodikoiAsync()
        {
            var url = "api/Pairs/IkaTypoiApodoxwnKodikoi";

            var result = await httpSvc.GetJson<List<Pair<string, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetFmyTypousApodoxonAsync()
        {
            var url = "api/Pairs/FmyTypoiApodoxon";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        public async Task<List<Pair<int, string>>> GetStoicheiaMisthodosiasEktyposisAsync()
        {
            var url = "api/Pairs/StoicheiaMisthodosiasEktyposis";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }

        /// <summary>
        /// The id goes into the path. For example, ergazomenosId 42 requests
        /// api/Pairs/YpologismoiErgIdsMePerigrafi/42.
        /// </summary>
        public async Task<List<Pair<int, string>>> GetYpologismoiErgIdsMePerigrafiPairs(int ergazomenosId)
        {
            var url = $"api/Pairs/YpologismoiErgIdsMePerigrafi/{ergazomenosId}";

            var result = await httpSvc.GetJson<List<Pair<int, string>>>(url, null, toasterShowError);

            return result.Model;
        }
    }
}
