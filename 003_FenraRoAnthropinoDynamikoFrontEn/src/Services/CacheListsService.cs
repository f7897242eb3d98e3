/*
 * Keeps lookup lists from the HTTP services in memory for the life of one instance, so each list
 * is fetched once and then served from a field. Every getter follows the same pattern: if its
 * field is null it builds a request, awaits the service, stores the result and returns it;
 * otherwise it returns the stored object. The four document-type getters share one base array: the
 * filtered ones first await the unfiltered getter, then derive and cache their own subset from it.
 * Only the degree-kind getter can be forced to reload.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services
{
    public class CacheListsService
    {
        /// <summary>
        /// Each field stays null until its getter first stores a result, and null is the only "not
        /// loaded" marker. A fetch that throws, or that yields null, leaves the field null, so the
        /// next call fetches again. An empty list is not null, so it is cached like any other
        /// result.
        /// </summary>
        private GlossaDto[] GlossesList;
        private List<TitlosSpoudonDto> TitloiSpoudonList;
        private EpimorfosiDto[] EpimorfoseisList;
        private List<EidosTitlouSpoudonDto> EidosTitlonSpoudonList;
        private List<EkpaideftikoIdrymaDto> EkpaideftikaIdrymataList;
        private List<ForeasEpimorfosisDto> ForeisEpimorfosisList;
        /// <summary>
        /// Base array for the four document-type getters; the filtered arrays below are each
        /// computed once from it.
        /// </summary>
        private EidosEggrafouDto[] EidiEggrafouUnfilteredList;
        private EidosEggrafouDto[] EidiEggrafouList;
        private EidosEggrafouDto[] EidiEggrafouAdeiasList;
        private EidosEggrafouDto[] EidiEggrafouSymvasisList;
        private EidosEggrafouDto[] EidiEggrafouStoicheiouSymvasisList;
        private List<KlimakioDto> KlimakiaList;
        private List<VathmosDto> VathmoiList;
        private List<PinakasKlimakionDto> PinakasKlimakionList;

        /// <summary>
        /// Set only in the constructor and read by the getters; no getter reassigns them.
        /// </summary>
        private GlossaHttpService _glossaHttpService { get; set; }
        private EidosEggrafouHttpService _eidosEggrafouHttpService { get; set; }
        private TitlosSpoudonHttpService _titlosSpoudonHttpService { get; set; }
        private EidosTitlouSpoudonHttpService _eidosTitlouSpoudonHttpService { get; set; }
        private EkpaideftikoIdrymaHttpService _ekpaideftikoIdrymaHttpService { get; set; }
        private ForeasEpimorfosisHttpService _foreasEpimorfosisHttpService { get; set; }
        private EpimorfosiHttpService _epimorfosiHttpService { get; set; }
        private YpologismosHttpService _ypologismosHttpService { get; set; }

        public CacheListsService(GlossaHttpService glossaHttpService,
                                 EidosEggrafouHttpService eidosEggrafouHttpService,
                                 TitlosSpoudonHttpService titlosSpoudonHttpService,
                                 EidosTitlouSpoudonHttpService eidosTitlouSpoudonHttpService,
                                 EkpaideftikoIdrymaHttpService ekpaideftikoIdrymaHttpService,
                                 EpimorfosiHttpService epimorfosiHttpService,
                                 ForeasEpimorfosisHttpService foreasEpimorfosisHttpService,
                                 YpologismosHttpService ypologismosHttpService
            )
        {
            _glossaHttpService = glossaHttpService;
            _eidosEggrafouHttpService = eidosEggrafouHttpService;
            _titlosSpoudonHttpService = titlosSpoudonHttpService;
            _eidosTitlouSpoudonHttpService = eidosTitlouSpoudonHttpService;
            _ekpaideftikoIdrymaHttpService = ekpaideftikoIdrymaHttpService;
            _epimorfosiHttpService = epimorfosiHttpService;
            _foreasEpimorfosisHttpService = foreasEpimorfosisHttpService;
            _ypologismosHttpService = ypologismosHttpService;
        }

        /// <summary>
        /// Callers receive the cached array itself, not a copy, so changes a caller makes to its
        /// elements are seen by every later caller.
        /// </summary>
        public async Task<GlossaDto[]> GetAllGlossesCached()
        {
            if (GlossesList == null)
            {
                // Asks for rows from index 0 with a length of 1500, with no filters, sorted on
                // Perigrafi; rows beyond that length are not requested.
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 1500,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                // Data is read without a null guard, so a null response throws here instead of
                // caching null.
                GlossesList = (await _glossaHttpService.GetFullSubset(subsetRequest)).Data;
                return GlossesList;
            }
            else
                return GlossesList;
        }

        public async Task<List<TitlosSpoudonDto>> GetAllTitlousSpoudwnCached()
        {
            if (TitloiSpoudonList == null)
            {
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 3000,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                // The null-conditional chain turns a null response or null Data into a null field.
                // That null is returned and the fetch is repeated on the next call. ToList builds
                // a new list, so the cached list is not the response's own array.
                TitloiSpoudonList = (await _titlosSpoudonHttpService.GetFullSubset(subsetRequest))?.Data?.ToList();
                return TitloiSpoudonList;
            }
            else
                return TitloiSpoudonList;
        }

        public async Task<EpimorfosiDto[]> GetAllEpimorfoseisCached()
        {
            if (EpimorfoseisList == null)
            {
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 3000,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                EpimorfoseisList = (await _epimorfosiHttpService.GetFullSubset(subsetRequest)).Data;
                return EpimorfoseisList;
            }
            else
                return EpimorfoseisList;
        }

        /// <summary>
        /// includeInactive is taken for the callers that pass it; the degree kinds carry no
        /// inactive flag, so the list is the same either way.
        /// </summary>
        public async Task<List<EidosTitlouSpoudonDto>> GetAllEidiTitlonSpoudonCached(bool refreshCache = false, bool includeInactive = true)
        {
            // With refreshCache true the list is fetched again and the field replaced. Lists
            // handed out earlier keep their old contents, because they are separate instances.
            if (EidosTitlonSpoudonList == null || refreshCache)
            {
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 1500,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                var eidosTitlouSpoudon = await _eidosTitlouSpoudonHttpService.GetFullSubset(subsetRequest);
                EidosTitlonSpoudonList = eidosTitlouSpoudon.Data.ToList();
                return EidosTitlonSpoudonList;
            }
            else
                return EidosTitlonSpoudonList;
        }

        public async Task<List<EkpaideftikoIdrymaDto>> GetAllEkpaideftikaIdrymataCached()
        {
            if (EkpaideftikaIdrymataList == null)
            {
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 3000,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                var ekpaideftikaIdrymata = await _ekpaideftikoIdrymaHttpService.GetFullSubset(subsetRequest);
                // The null-conditional guards only a null response; a response whose Data is null
                // still throws at ToList.
                EkpaideftikaIdrymataList = ekpaideftikaIdrymata?.Data.ToList();
                return EkpaideftikaIdrymataList;
            }
            else
                return EkpaideftikaIdrymataList;
        }

        public async Task<List<ForeasEpimorfosisDto>> GetAllForeisEpimorfosisCached()
        {
            if (ForeisEpimorfosisList == null)
            {
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 1500,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                var foreisEpimorfosis = await _foreasEpimorfosisHttpService.GetFullSubset(subsetRequest);
                ForeisEpimorfosisList = foreisEpimorfosis.Data.ToList();
                return ForeisEpimorfosisList;
            }
            else
                return ForeisEpimorfosisList;
        }

        public async Task<EidosEggrafouDto[]> GetAllEidiEggrafoyUnfilteredCached()
        {
            if (EidiEggrafouUnfilteredList == null)
            {
                var subsetRequest = new SubsetRequest()
                {
                    StartIndex = 0,
                    Length = 1500,
                    Filters = new List<PropertyFilter>(),
                    Sorts = new List<PropertySort>() { new PropertySort("Perigrafi", false) },

                };
                var eidosEggrafouSubset = await _eidosEggrafouHttpService.GetFullSubset(subsetRequest);
                // ToArray copies Data, so the cached base array is separate from the response
                // object.
                EidiEggrafouUnfilteredList = eidosEggrafouSubset.Data.ToArray();
                return EidiEggrafouUnfilteredList;
            }
            else
                return EidiEggrafouUnfilteredList;
        }

        public async Task<EidosEggrafouDto[]> GetAllEidiEggrafoyCached()
        {
            if (EidiEggrafouList == null)
            {
                // Ids are compared as strings, so each entry's DmsDomainType Id is turned into
                // text with ToString before the lookup.
                var dmsDomainTypesToExclude = new List<string>()
                {
                    "10",
                    "15",
                    "20",
                    "40",
                    "55",
                    "60",
                    "65",
                    "70"
                };
                // Awaited only to make sure the base array is loaded; its return value is unused
                // because the field is read directly below.
                await GetAllEidiEggrafoyUnfilteredCached();
                // Example: an entry whose DmsDomainType Id is 15 gives "15", which is in the list,
                // so it is dropped; Id 30 gives "30" and is kept. An entry with no DmsDomainType
                // gives null, which the list does not contain, so it is kept.
                EidiEggrafouList = EidiEggrafouUnfilteredList?.Where(ee => !dmsDomainTypesToExclude.Contains(ee.DmsDomainType?.Id.ToString())).ToArray();
                return EidiEggrafouList;
            }
            else
                return EidiEggrafouList;
        }

        public async Task<EidosEggrafouDto[]> GetAllEidiEggrafoyAdeiasCached()
        {
            if (EidiEggrafouAdeiasList == null)
            {
                await GetAllEidiEggrafoyUnfilteredCached();
                EidiEggrafouAdeiasList = EidiEggrafouUnfilteredList?.Where(ee => ee.DmsDomainType?.Name.Contains("Adeia") ?? false).ToArray();
                return EidiEggrafouAdeiasList;
            }
            else
                return EidiEggrafouAdeiasList;
        }

        public async Task<EidosEggrafouDto[]> GetAllEidiEggrafoySymvasisCached()
        {
            if (EidiEggrafouSymvasisList == null)
            {
                await GetAllEidiEggrafoyUnfilteredCached();
                EidiEggrafouSymvasisList = EidiEggrafouUnfilteredList?.Where(ee => ee.DmsDomainType?.Name.Contains("SymvasiErgazomenou") ?? false).ToArray();
                return EidiEggrafouSymvasisList;
            }
            else
                return EidiEggrafouSymvasisList;
        }

        public async Task<EidosEggrafouDto[]> GetAllEidiEggrafoyStoicheiouSymvasisCached()
        {
            if (EidiEggrafouStoicheiouSymvasisList == null)
            {
                await GetAllEidiEggrafoyUnfilteredCached();
                // Same rule again; if the base array is null, the "?." leaves this field null and
                // the next call retries.
                EidiEggrafouStoicheiouSymvasisList = EidiEggrafouUnfilteredList?.Where(ee => ee.DmsDomainType?.Name.Contains("StoicheiaSymvasis") ?? false).ToArray();
                return EidiEggrafouStoicheiouSymvasisList;
            }
            else
                return EidiEggrafouStoicheiouSymvasisList;
        }

        public async Task<List<KlimakioDto>> GetAllKlimakiaCached()
        {
            if (KlimakiaList == null)
            {
                // No subset request is built; whatever list the service returns is cached as it
                // is.
                KlimakiaList = await _ypologismosHttpService.GetAllUsedKlimakia();
                return KlimakiaList;
            }
            else
                return KlimakiaList;
        }

        public async Task<List<VathmosDto>> GetAllVathmousCached()
        {
            if (VathmoiList == null)
            {
                // Cached the same way as the scales above, from a separate call on the same
                // service.
                VathmoiList = await _ypologismosHttpService.GetAllUsedVathmous();
                return VathmoiList;
            }
            else
                return VathmoiList;
        }

        public async Task<List<PinakasKlimakionDto>> GetAllPinakesKlimakionCached()
        {
            if (PinakasKlimakionList == null)
            {
                // Also cached without a refresh option, so it keeps its first result for the life
                // of this instance.
                PinakasKlimakionList = await _ypologismosHttpService.GetAllPinakesKlimakion();
                return PinakasKlimakionList;
            }
            else
                return PinakasKlimakionList;
        }
    }
}
