/*
 * Serves the server's lookup lists to front-end code, mostly id/text pairs plus a few DTO lists,
 * through helpers inherited from PairsHttpService. Most lists come as two methods: a getter that
 * passes an endpoint path to _GetCachedData, and a ClearCached method that passes the same literal
 * path to _ClearCache. The pair only stays linked while both strings match exactly; a typo in one
 * leaves the other pointing at a different entry. GetOrariaPairs is the exception: it posts a
 * filter array through httpSvc and does not use _GetCachedData. The class holds no state of its
 * own, and every dependency goes to the base constructor.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Logging;
using ILocalStorage = FenraRo.Blazor.NorlaVex.Services.ILocalStorage;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class PairsProsopikoHttpService : PairsHttpService
    {
        /// <summary>
        /// All four dependencies go straight to the base class. Nothing is stored here, so any
        /// cached data sits behind the inherited helpers and not in fields of this class.
        /// </summary>
        public PairsProsopikoHttpService(CrudHttpClient http, ILogger<PairsProsopikoHttpService> logger, IServiceProvider serviceProvider, ILocalStorage localStorage)
            : base(http, logger, serviceProvider, localStorage) { }

        /// <summary>
        /// Uses the same literal path as GetDoys. The next GetDoys call is the one that sees the
        /// cleared entry. Calls made before clearing keep the list they already received.
        /// </summary>
        public void ClearCachedDoys()
        {
            _ClearCache("/api/Pairs/Doys");
        }

        /// <summary>
        /// Returns the helper's task directly rather than awaiting it here. Any exception from the
        /// fetch therefore surfaces at the caller's await and not inside this method.
        /// </summary>
        public Task<List<Pair<int, string>>> GetDoys()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/Doys");
        }
        public void ClearCachedEtiketes()
        {
            _ClearCache("/api/Pairs/Etiketes");
        }

        public Task<List<Pair<int, string>>> GetEtiketes()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/Etiketes");
        }
        /// <summary>
        /// No getter in this class reads this path. The clear acts only on whatever the base helper
        /// keeps under that key.
        /// </summary>
        public void ClearCachedEidiTaftotitas()
        {
            _ClearCache("/api/Pairs/EidiTaftotitas");
        }

        /// <summary>
        /// Unlike the cached getters, the result depends on the EidosOrariou values given, which
        /// are sent as the JSON body of a POST. Since it bypasses _GetCachedData, ClearCachedOraria
        /// has no bearing on what it returns. With no arguments, the params array is empty and an
        /// empty array is posted.
        /// </summary>
        public async Task<List<Pair<int, string>>> GetOrariaPairs(params EidosOrariou[] eidiOrariou)
        {
            const string url = "/api/Pairs/Oraria";
            // Failure reporting is handed to toasterShowError through onError. This method has no
            // error handling of its own and returns only the Model part of the response.
            var result = await httpSvc.PostJson<List<Pair<int, string>>>(url, eidiOrariou, onError: this.toasterShowError);
            return result.Model;
        }

        public void ClearCachedEidiArgias()
        {
            _ClearCache("/api/Pairs/EidiArgias");
        }

        public Task<List<Pair<int, string>>> GetEidiArgias()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/EidiArgias");
        }

        public void ClearCachedEidiAdeias()
        {
            _ClearCache("/api/Pairs/EidiAdeias");
        }

        public Task<List<Pair<int, string>>> GetEidiAdeias()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/EidiAdeias");
        }

        public void ClearCachedEkpaideftikaIdrymata()
        {
            _ClearCache("/api/Pairs/EkpaideftikaIdrymata");
        }

        public Task<List<Pair<int, string>>> GetEkpaideftikaIdrymata()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/EkpaideftikaIdrymata");
        }
        public void ClearCachedEidiTitlouSpoudon()
        {
            _ClearCache("/api/Pairs/EidiTitlouSpoudon");
        }

        public Task<List<Pair<int, string>>> GetEidiTitlouSpoudon()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/EidiTitlouSpoudon");
        }

        public void ClearCachedTropoiEntaksis()
        {
            _ClearCache("/api/Pairs/TropoiEntaksis");
        }

        public Task<List<Pair<int, string>>> GetTropousEntaksis()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/TropoiEntaksis");
        }

        public void ClearCachedTropoiApochorisis()
        {
            _ClearCache("/api/Pairs/TropoiApochorisis");
        }

        public Task<List<Pair<int, string>>> GetTropousApochorisis()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/TropoiApochorisis");
        }

        public void ClearCachedOrganogrammata()
        {
            _ClearCache("/api/Pairs/Organogrammata");
        }

        public Task<List<Pair<int, string>>> GetOrganogrammata()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/Organogrammata");
        }

        public void ClearCachedEidiSymvasisBase()
        {
            _ClearCache("/api/Pairs/EidiSymvasisBase");
        }

        /// <summary>
        /// The element type here is a DTO rather than a pair. The generic argument is the only
        /// place that tells _GetCachedData what shape to produce for this path, so it must stay in
        /// step with the server's payload.
        /// </summary>
        public Task<List<EidosSymvasisBaseDto>> GetEidiSymvasisBaseCached()
        {
            return _GetCachedData<List<EidosSymvasisBaseDto>>("/api/Pairs/EidiSymvasisBase");
        }

        public void ClearCachedEidiSymvasis()
        {
            _ClearCache("/api/Pairs/EidiSymvasis");
        }

        /// <summary>
        /// Same pattern as GetEidiSymvasisBaseCached, but under its own path with its own DTO type.
        /// Clearing one of these two lists leaves the other untouched.
        /// </summary>
        public Task<List<EidosSymvasisDto>> GetEidiSymvasisCached()
        {
            return _GetCachedData<List<EidosSymvasisDto>>("/api/Pairs/EidiSymvasis");
        }

        public void ClearCachedErgodotes()
        {
            _ClearCache("/api/Pairs/Ergodotes");
        }

        /// <summary>
        /// Returns ErgodotisPlainDto items rather than pairs. A component that needs id/text must
        /// map the items itself.
        /// </summary>
        public Task<List<ErgodotisPlainDto>> GetErgodotes()
        {
            return _GetCachedData<List<ErgodotisPlainDto>>("/api/Pairs/Ergodotes");
        }

        public void ClearCachedForeisEpimorfosis()
        {
            _ClearCache("/api/Pairs/ForeisEpimorfosis");
        }

        public Task<List<Pair<int, string>>> GetForeisEpimorfosis()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ForeisEpimorfosis");
        }
        
        public void ClearCachedProsopikoDmsDomainTypes()
        {
            _ClearCache("/api/Pairs/ProsopikoDmsDomainTypes");
        }

        /// <summary>
        /// Same pattern as the other pair getters. The only link to
        /// ClearCachedProsopikoDmsDomainTypes is the shared literal path.
        /// </summary>
        public Task<List<Pair<int, string>>> GetProsopikoDmsDomainTypes()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ProsopikoDmsDomainTypes");
        }

        // Termatika
        public void ClearCachedTermatika()
        {
            _ClearCache("/api/Pairs/Termatika");
        }

        public Task<List<Pair<int, string>>> GetTermatika()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/Termatika");
        }

        public void ClearCachedPinakesKlimakion()
        {
            _ClearCache("/api/Pairs/PinakesKlimakion");
        }

        public Task<List<Pair<int, string>>> GetPinakesKlimakion()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/PinakesKlimakion");
        }

        public void ClearCachedAitiologiesApoxorisis()
        {
            _ClearCache("/api/Pairs/AitiologiesApoxorisis");
        }

        public Task<List<Pair<int, string>>> GetAitiologiesApoxorisis()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/AitiologiesApoxorisis");
        }

        public void ClearCachedTefchoiFek()
        {
            _ClearCache("/api/Pairs/TefchoiFek");
        }

        public Task<List<Pair<int, string>>> GetTefchoiFek()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/TefchoiFek");
        }

        public void ClearCachedYgeionomikesEpitropes()
        {
            _ClearCache("/api/Pairs/YgeionomikesEpitropes");
        }

        public Task<List<Pair<int, string>>> GetYgeionomikesEpitropes()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/YgeionomikesEpitropes");
        }

        //Ika
        public void ClearCachedIkaYpokatastimata()
        {
            _ClearCache("/api/Pairs/IkaYpokatastimata");
        }

        /// <summary>
        /// Both key and value are strings here. Consumers must compare identifiers as text, not as
        /// the int keys used by most other lists.
        /// </summary>
        public Task<List<Pair<string, string>>> GetIkaYpokatastimata()
        {
            return _GetCachedData<List<Pair<string, string>>>("/api/Pairs/IkaYpokatastimata");
        }

        public void ClearCachedIkaPaketaKalypsis()
        {
            _ClearCache("/api/Pairs/IkaPaketaKalypsis");
        }

        /// <summary>
        /// Like GetIkaYpokatastimata, this uses string keys, so the two lists can be bound the same
        /// way but not mixed with int-keyed ones.
        /// </summary>
        public Task<List<Pair<string, string>>> GetIkaPaketaKalypsis()
        {
            return _GetCachedData<List<Pair<string, string>>>("/api/Pairs/IkaPaketaKalypsis");
        }

        /// <summary>
        /// Clears only the cached entry for the unfiltered Oraria list. Results already returned by
        /// GetOrariaPairs are unaffected.
        /// </summary>
        public void ClearCachedOraria()
        {
            _ClearCache("/api/Pairs/Oraria");
        }

        /// <summary>
        /// Reads the same /api/Pairs/Oraria path that GetOrariaPairs posts to, but through the
        /// cached helper and with no EidosOrariou filter.
        /// </summary>
        public Task<List<Pair<int, string>>> GetOraria()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/Oraria");
        }

        //ika/mhtroo
        public void ClearCachedIkaKadDrastiriotitasEtairias()
        {
            _ClearCache("/api/Pairs/IkaKadDrastiriotitasEtairias");
        }

        /// <summary>
        /// Despite the Async suffix, this behaves exactly like the other getters: it returns the
        /// helper's task unchanged.
        /// </summary>
        public Task<List<Pair<int, string>>> GetIkaKadDrastiriotitasEtairiasAsync()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/IkaKadDrastiriotitasEtairias");
        }

        public void ClearCachedEktyposeisAitisisAdeias()
        {
            // The path's last segment carries Get…Async wording. Clear and get stay paired only
            // because this literal matches the one two lines below character for character.
            _ClearCache("/api/Pairs/GetEktyposeisAitisisAdeiasAsync");
        }

        public Task<List<Pair<int, string>>> GetEktyposeisAitisisAdeiasAsync()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/GetEktyposeisAitisisAdeiasAsync");
        }

        // Ergani
        public void ClearCachedErganiEpipedaMorfosis()
        {
            _ClearCache("/api/Pairs/ErganiEpipedaMorfosis");
        }

        /// <summary>
        /// The Cached suffix on the Ergani getters does not change behaviour. Each one, like the
        /// unsuffixed getters above, forwards its path to _GetCachedData.
        /// </summary>
        public Task<List<Pair<int, string>>> GetErganiEpipedaMorfosisCached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiEpipedaMorfosis");
        }

        public void ClearCachedErganiLogoiPeratosis()
        {
            // The clear uses the plural path ErganiLogoiPeratosis, matching the string in
            // GetErganiLogousPeratosisCached even though the method names differ in form.
            _ClearCache("/api/Pairs/ErganiLogoiPeratosis");
        }

        public Task<List<Pair<int, string>>> GetErganiLogousPeratosisCached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiLogoiPeratosis");
        }

        public void ClearCachedErganiEidikotites()
        {
            _ClearCache("/api/Pairs/ErganiEidikotites");
        }

        public Task<List<Pair<int, string>>> GetErganiEidikotitesCached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiEidikotites");
        }

        public void ClearCachedErganiEidikesPeriptoseis()
        {
            _ClearCache("/api/Pairs/ErganiEidikesPeriptoseis");
        }

        public Task<List<Pair<int, string>>> GetErganiEidikesPeriptoseisCached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiEidikesPeriptoseis");
        }

        public void ClearCachedErganiProgrammataOAED()
        {
            _ClearCache("/api/Pairs/ErganiProgrammataOAED");
        }

        public Task<List<Pair<int, string>>> GetErganiProgrammataOAEDCached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiProgrammataOAED");
        }

        public void ClearCachedErganiIpiresiesOAED()
        {
            _ClearCache("/api/Pairs/ErganiIpiresiesOAED");
        }

        public Task<List<Pair<int, string>>> GetErganiIpiresiesOAEDCached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiIpiresiesOAED");
        }

        public void ClearCachedErganiIpiresiesSEPE()
        {
            _ClearCache("/api/Pairs/ErganiIpiresiesSEPE");
        }

        public Task<List<Pair<int, string>>> GetErganiIpiresiesSEPECached()
        {
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiIpiresiesSEPE");
        }

        public void ClearCachedErganiKoinotites()
        {
            _ClearCache("/api/Pairs/ErganiKoinotites");
        }

        public Task<List<Pair<int,string>>> GetErganiKoinotitesCached()
        {
            // The last of the Ergani lists. To add another lookup, copy this pair of methods and
            // keep both path literals identical.
            return _GetCachedData<List<Pair<int, string>>>("/api/Pairs/ErganiKoinotites");
        }


    }
}
