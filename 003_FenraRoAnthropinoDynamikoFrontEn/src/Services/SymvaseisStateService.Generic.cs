/*
 * Keeps the screen state for one employee's contracts: lookup lists for the select controls, the
 * contracts themselves, a flattened list with one row per contract element, and the contract being
 * edited along with flags derived from it. InitData fills the lookups, and GetSymvaseis fetches
 * the contracts and rebuilds SymvaseisMeStoicheiaList. Rebuilding that list marks the active row
 * and works out each element's effective end. Setting EditSymvasi recomputes the edit flags from
 * that list and from EidiSymvasis, so both should be loaded first. The select handlers keep the
 * sector, branch and specialty choices in StoicheiaSymvasisDtoForEdit consistent, and the modal
 * close handlers copy them into the edited contract. Saves and deletes go through the HTTP
 * services and then raise OnSymvaseisChange, whose flag is true only after a delete.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

/// <summary>
/// Generic over the contract DTO type so a derived service can keep richer contract rows;
/// GetSymvaseis casts each fetched item to T with "as".
/// </summary>
public class SymvaseisStateService<T> where T : SymvasiMeStoicheiaDto
{
    #region Constructors

    /// <summary>
    /// Only stores the collaborators and makes no calls, so every lookup list stays null until
    /// InitData has run.
    /// </summary>
    public SymvaseisStateService(
        SymvaseisComponentsViewData viewData,
        SymvasiHttpService symvasiHttpService,
        StoicheiaSymvasisHttpService stoicheiaSymvasisHttpService,
        PairsProsopikoHttpService pairsHttpService,
        PairsHttpService organogrammaPairsHttpService,
        PinakesKlimakionHttpService pinakesKlimakionHttpService,
        PinakesVathmonHttpService pinakesVathmonHttpService,
        KladosHttpService kladosHttpService,
        IToaster toaster)
    {
        ViewData = viewData;
        SymvasiHttpService = symvasiHttpService;
        StoicheiaSymvasisHttpService = stoicheiaSymvasisHttpService;
        PairsHttpService = pairsHttpService;
        OrganogrammaPairsHttpService = organogrammaPairsHttpService;
        PinakesKlimakionHttpService = pinakesKlimakionHttpService;
        PinakesVathmonHttpService = pinakesVathmonHttpService;
        KladosHttpService = kladosHttpService;
        Toaster = toaster;
    }

    #endregion

    #region Data Properties

    public SymvasiHttpService SymvasiHttpService { get; set; }
    public StoicheiaSymvasisHttpService StoicheiaSymvasisHttpService { get; set; }
    public PairsProsopikoHttpService PairsHttpService { get; set; }
    public PairsHttpService OrganogrammaPairsHttpService { get; set; }
    public PinakesKlimakionHttpService PinakesKlimakionHttpService { get; set; }
    public PinakesVathmonHttpService PinakesVathmonHttpService { get; set; }
    public KladosHttpService KladosHttpService { get; set; }
    public IToaster Toaster { get; set; }
    public SymvaseisComponentsViewData ViewData { get; set; }
    /// <summary>
    /// Falls back to 0 when ViewData is missing, and GetSymvaseis treats 0 as "no employee" and
    /// skips the fetch.
    /// </summary>
    public int ErgazomenosId => ViewData?.ErgazomenosId ?? 0;

    /// <summary>
    /// Cached earliest Apo of the edited contract's elements, recomputed only when EditSymvasi is
    /// assigned; EditSymvasiMinApo gives the same value computed on every read.
    /// </summary>
    public DateTime? MinApoDate { get; private set; }

    /// <summary>
    /// Virtual so a derived service can replace how the raw contract list is held.
    /// </summary>
    public virtual List<T> Symvaseis { get; set; }

    public List<ErgazomenosEggrafoListDto> Eggrafa 
    { 
        get { return null; }
        // Setting splits one document list into contract documents and contract-element documents
        // by DmsDomainType; a null value clears both lists. The combined list itself is not kept.
        set
        {
            EggrafaSymvaseon = value == null ? null : value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.Symvasi.Name).ToList();

            EggrafaStoicheionSymvaseon = value == null ? null : value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.StoicheiaSymvasi.Name).ToList();
        }
    } 
    
    public List<ErgazomenosEggrafoListDto> EggrafaSymvaseon { get; set; }
    public List<ErgazomenosEggrafoListDto> EggrafaStoicheionSymvaseon { get; set; }

    SymvasiMeStoicheiaDto editSymvasi;
    /// <summary>
    /// Assigning this runs _calcEditSymvasiData, which reorders the contract's elements and
    /// refreshes MinApoDate and the IsEditVm/IsEditSymvasi flags, so set it only after
    /// SymvaseisMeStoicheiaList and EidiSymvasis are populated.
    /// </summary>
    public SymvasiMeStoicheiaDto EditSymvasi
    {
        get { return editSymvasi; }
        set
        {
            editSymvasi = value;

            _calcEditSymvasiData();
        }
    }

    public DateTime ImerominiaAllagisTropouLeitourgiasKladonEidikotiton => new DateTime(2022, 12, 31);

    /// <summary>
    /// Reads editSymvasi without a null check, so it is only meaningful while IsEditSymvasiMode is
    /// true.
    /// </summary>
    public bool AforaToEidosSymvasisKladologio2023 => editSymvasi.EidosSymvasisAforaKladologio2023;

    /// <summary>
    /// Returns null both when there is no edited contract and when it has no elements, so callers
    /// cannot tell those two cases apart.
    /// </summary>
    public DateTime? EditSymvasiMinApo =>
        editSymvasi?.StoicheiaSymvasis?.Any() == true
            ? editSymvasi?.StoicheiaSymvasis.Min(s => s.Apo)
            : null;


    public bool IsEditVmEnergiSymvasi { get; set; }

    /// <summary>
    /// True when at least one element of the edited contract starts after
    /// ImerominiaAllagisTropouLeitourgiasKladonEidikotiton; set in _calcEditSymvasiData.
    /// </summary>
    public bool IsEditSymvasiHasKladoAndEidikotita { get; private set; }

    public bool IsEditSymvasiMonimos { get; private set; }

    public bool IsEditSymvasiMode => EditSymvasi != null;
    public bool IsKladosKathikontonModalOpen { get; set; }
    public bool IsEidikotitaKathikontonModalOpen { get; set; }
    public bool IsKladosEidikotitaModalOpen { get; set; }
    /// <summary>
    /// Working copy of the contract element shown in a branch/specialty modal. The select handlers
    /// write into it, and the modal close handlers copy its choices into the matching element of
    /// EditSymvasi.
    /// </summary>
    public StoicheiaSymvasisDto StoicheiaSymvasisDtoForEdit { get; set; }

    /// <summary>
    /// The contract behind the first row of the ordered SymvaseisMeStoicheiaList, which is the one
    /// holding the element with the latest start.
    /// </summary>
    public SymvasiMeStoicheiaDto TeleutaiaEnergiSymvasi { get; set; }

    public List<PinakasKlimakionDto> PinakesKlimakion { get; set; }
    public List<PinakasVathmonDto> PinakesVathmon { get; set; }
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    public List<Pair<int, string>> EidiErgazomenou { get; set; }
    public List<Pair<TroposLiksisSymvasis, string>> TropoiLiksisSymvasis { get; set; }
    public List<Pair<int, string>> EidiApascholisis { get; set; }
    public List<Pair<TyposYperorias, string>> TypoiYperorias { get; set; }
    public List<Pair<KatigoriaEkpaidefsis, string>> KatigoriesEkpaidefsis { get; set; }
    public List<TomeasDto> Tomeis { get; set; }
    /// <summary>
    /// Declared here but not assigned anywhere in this class.
    /// </summary>
    public List<TomeasDto> TomeisFiltered { get; set; }
    public int? SelectedTomeas { get; set; }

    public int? SelectedTomeasKathikonton { get; set; }
    public List<KladosMeEidikotitesDto> KladoiMeEidikotites { get; set; }
    public List<KladosMeEidikotitesDto> FilteredKladoiMeEidikotites { get; set; }
    public List<KladosMeEidikotitesDto> FilteredKathikontonKladoiMeEidikotites { get; set; }
    public List<EidikotitaDto> EidikotitesKladou { get; set; }
    public List<EidikotitaDto> EidikotitesKladouKathikonton { get; set; }
    public List<KladosDto> Kladoi { get; set; }
    public List<EidikotitaDto> Eidikotites { get; set; }
    public List<Pair<int, string>> ErganiEpipedaMorfosis { get; set; }
    public List<Pair<int, string>> ErganiLogoiPeratosis { get; set; }
    public List<Pair<int, string>> ErganiEidikotites { get; set; }
    public List<Pair<int, string>> Etiketes { get; set; }
    public List<Pair<int, string>> ErganiEidikesPeriptoseis { get; set; }
    public List<Pair<int, string>> ErganiProgrammataOAED { get; set; }
    public List<Pair<int, string>> ErganiIpiresiesOAED { get; set; }

    #endregion

    #region Events


    public event EventHandler<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange;
    /// <summary>
    /// Raised with false after a save or a modal edit, and with true only after a successful
    /// delete.
    /// </summary>
    public event EventHandler<bool> OnSymvaseisChange;
    #endregion

    #region Implementation Properties

    /// <summary>
    /// One row per contract element, plus one row with a null element for each contract that has
    /// none; rebuilt by _fillSymvaseisViewModel.
    /// </summary>
    public List<SymvaseisMeStoixeiaVm> SymvaseisMeStoicheiaList { get; set; }=new List<SymvaseisMeStoixeiaVm>();

    #endregion

    #region Init Data

    /// <summary>
    /// Each LoadList call starts its HTTP request as soon as the arguments are evaluated, so all
    /// twelve lookups run at once and Task.WhenAll waits for every one. If any of them fails,
    /// InitData fails.
    /// </summary>
    public virtual async Task InitData()
    {
        // Get data to populate the select controls
        await Task.WhenAll(
            LoadList<KladosMeEidikotitesDto>(lst => KladoiMeEidikotites = lst, KladosHttpService.GetKladousMeEidikotitesCached()),
            LoadList<PinakasKlimakionDto>(lst => PinakesKlimakion = lst, PinakesKlimakionHttpService.GetPinakasKlimakionCached()),
            LoadList<PinakasVathmonDto>(lst => PinakesVathmon = lst, PinakesVathmonHttpService.GetPinakasVathmonCached()),
            LoadList<EidosSymvasisBaseDto>(lst => EidiSymvasis = lst, PairsHttpService.GetEidiSymvasisBaseCached()),
            LoadList<TomeasDto>(lst => Tomeis = lst, KladosHttpService.GetTomeis()),
            LoadList<Pair<int, string>>(lst => ErganiEpipedaMorfosis = lst, PairsHttpService.GetErganiEpipedaMorfosisCached()),
            LoadList<Pair<int, string>>(lst => ErganiLogoiPeratosis = lst, PairsHttpService.GetErganiLogousPeratosisCached()),
            LoadList<Pair<int, string>>(lst => ErganiEidikotites = lst, PairsHttpService.GetErganiEidikotitesCached()),
            LoadList<Pair<int, string>>(lst => Etiketes = lst, PairsHttpService.GetEtiketes()),
            LoadList<Pair<int, string>>(lst => ErganiEidikesPeriptoseis = lst, PairsHttpService.GetErganiEidikesPeriptoseisCached()),
            LoadList<Pair<int, string>>(lst => ErganiProgrammataOAED = lst, PairsHttpService.GetErganiProgrammataOAEDCached()),
            LoadList<Pair<int, string>>(lst => ErganiIpiresiesOAED = lst, PairsHttpService.GetErganiIpiresiesOAEDCached())
        );

        // Using Tuple deconstructor
        (Kladoi, Eidikotites) = await KladosHttpService.GetKladousEidikotitesPrin2023();

        EidiErgazomenou = EnumHelper.GetDescriptionsList<EidosErgazomenou>();

        EidiApascholisis = EnumHelper.GetDescriptionsList<EidosApascholisis>();

        TropoiLiksisSymvasis = EnumHelper.GetDescriptionsListEnum<TroposLiksisSymvasis>();

        KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsListEnum<KatigoriaEkpaidefsis>();

        TypoiYperorias = EnumHelper.GetDescriptionsListEnum<TyposYperorias>();

        // Needs KladoiMeEidikotites, which is why it comes after WhenAll. Both specialty lists
        // start as every specialty of every branch, with no sector, branch or category filter.
        EidikotitesKladou = KladoiMeEidikotites
            .SelectMany(k => k.Eidikotites)
            .ToList();

        EidikotitesKladouKathikonton = KladoiMeEidikotites
                .SelectMany(k => k.Eidikotites)
                .ToList();
    }

    /// <summary>
    /// Awaits the already-started request and hands the list to the setter lambda, so each property
    /// is assigned as soon as its own request completes.
    /// </summary>
    async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
    {
        onloaded(await loadMethod);
    }

    /// <summary>
    /// Virtual so a derived service can load contracts differently. When the employee id is 0, only
    /// Symvaseis is reset; SymvaseisMeStoicheiaList keeps its previous rows.
    /// </summary>
    public virtual async Task GetSymvaseis()
    {
        if (ErgazomenosId > 0)
        {
            // Asks for the first 100 contracts, filtered only by employee and with no sort; any
            // contracts beyond 100 are not fetched.
            var request = new SubsetRequest
            {
                StartIndex = 0,
                Length = 100,
                Filters = new List<PropertyFilter>(),
                Sorts = new List<PropertySort>()
            };
            request.Filters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()));

            var subset = await SymvasiHttpService.GetListSubset(request);

            // A null subset or null Data ends up as an empty list; items that are not a T become
            // null entries.
            Symvaseis = subset?.Data?.Select(x => x as T).ToList() ?? new List<T>();

            _fillSymvaseisViewModel();
        }
        else
        {
            Symvaseis = new List<T>();
        }
    }
    #endregion

    #region Select etc Handling

    /// <summary>
    /// When a sector is chosen, the branch list is narrowed to that sector and the method returns
    /// early, so the current branch and specialty stay selected. Clearing the sector empties the
    /// branch list, widens the specialties to the element's education category, and falls through
    /// to reset the branch and specialty.
    /// </summary>
    public void OnTomeasIdChanged()
    {
        if (SelectedTomeas != null)
        {
            FilteredKladoiMeEidikotites = KladoiMeEidikotites
                .Where(k => k.TomeasId == SelectedTomeas)
                .ToList();
            return;
        }
        else
        {
            FilteredKladoiMeEidikotites = new List<KladosMeEidikotitesDto>();
            EidikotitesKladou = KladoiMeEidikotites
                .SelectMany(k => k.Eidikotites)
                .Where(e => e.KatigoriaEkpaidefsis == StoicheiaSymvasisDtoForEdit.KatigoriaEkpaidefsis)
                .ToList();
        }

        // Reached only when the sector was cleared; this drops choices that may no longer match
        // the wider list.
        StoicheiaSymvasisDtoForEdit.KladosId = null;
        StoicheiaSymvasisDtoForEdit.KladosPerigrafi = null;
        StoicheiaSymvasisDtoForEdit.EidikotitaId = null;
        StoicheiaSymvasisDtoForEdit.EidikotitaPerigrafi = null;
    }

    /// <summary>
    /// Same flow as OnTomeasIdChanged, but for the duties (Kathikonton) sector, branch and
    /// specialty fields.
    /// </summary>
    public void OnTomeasKathikontonIdChanged()
    {
        if (SelectedTomeasKathikonton != null)
        {
            FilteredKathikontonKladoiMeEidikotites = KladoiMeEidikotites
                .Where(k => k.TomeasId == SelectedTomeasKathikonton)
                .ToList();
            return;
        }
        else
        {
            FilteredKathikontonKladoiMeEidikotites = new List<KladosMeEidikotitesDto>();
            EidikotitesKladouKathikonton = KladoiMeEidikotites
                .SelectMany(k => k.Eidikotites)
                .Where(e => e.KatigoriaEkpaidefsis == StoicheiaSymvasisDtoForEdit.KatigoriaEkpaidefsis)
                .ToList();
        }

        StoicheiaSymvasisDtoForEdit.KladosKathikontonId = null;
        StoicheiaSymvasisDtoForEdit.KladosKathikontonPerigrafi = null;
        StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId = null;
        StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonPerigrafi = null;
    }

    /// <summary>
    /// A chosen branch limits the specialty list to that branch and copies its description; the
    /// early return keeps the current specialty. It relies on the id being present in
    /// KladoiMeEidikotites, because the found branch is dereferenced directly.
    /// </summary>
    public void OnKladosChanged()
    {
        var selectedKladosId = StoicheiaSymvasisDtoForEdit.KladosId;
        if (selectedKladosId != null)
        {
            EidikotitesKladou = KladoiMeEidikotites.FirstOrDefault(k => k.Id == selectedKladosId.Value).Eidikotites;

            var selectedKladosForText = KladoiMeEidikotites.FirstOrDefault(k => k.Id == selectedKladosId.Value);

            StoicheiaSymvasisDtoForEdit.KladosPerigrafi = selectedKladosForText.Perigrafi;
            return;
        }
        else
        {
            // With no branch, specialties are widened to every branch's specialties in the
            // element's education category, and the specialty choice is then cleared below.
            StoicheiaSymvasisDtoForEdit.KladosPerigrafi = null;
            EidikotitesKladou = KladoiMeEidikotites
                                .SelectMany(k => k.Eidikotites)
                                .Where(e => e.KatigoriaEkpaidefsis == StoicheiaSymvasisDtoForEdit.KatigoriaEkpaidefsis)
                                .ToList();
        }

        StoicheiaSymvasisDtoForEdit.EidikotitaId = null;
        StoicheiaSymvasisDtoForEdit.EidikotitaPerigrafi = null;
    }

    /// <summary>
    /// Mirror of OnKladosChanged for the duties branch, using EidikotitesKladouKathikonton and the
    /// Kathikonton fields.
    /// </summary>
    public void OnKladosKathikontonChanged()
    {
        var selectedKladosKathikontonId = StoicheiaSymvasisDtoForEdit.KladosKathikontonId;
        if (selectedKladosKathikontonId != null)
        {
            EidikotitesKladouKathikonton = KladoiMeEidikotites.FirstOrDefault(k => k.Id == selectedKladosKathikontonId.Value).Eidikotites;

            var selectedKladosForText = KladoiMeEidikotites.FirstOrDefault(k => k.Id == selectedKladosKathikontonId.Value);

            StoicheiaSymvasisDtoForEdit.KladosKathikontonPerigrafi = selectedKladosForText.Perigrafi;
            return;
        }
        else
        {
            StoicheiaSymvasisDtoForEdit.KladosKathikontonPerigrafi = null;
            EidikotitesKladouKathikonton = KladoiMeEidikotites
                                .SelectMany(k => k.Eidikotites)
                                .Where(e => e.KatigoriaEkpaidefsis == StoicheiaSymvasisDtoForEdit.KatigoriaEkpaidefsis)
                                .ToList();
        }

        StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId = null;
        StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonPerigrafi = null;
    }

    /// <summary>
    /// Choosing a specialty before a branch fills in the branch and sector from whichever branch
    /// owns that specialty. It also narrows the branch list to that sector and the specialty list
    /// to that branch, which leaves the same state as picking sector, then branch, then specialty.
    /// </summary>
    public void OnEpilogiMonoEidikotitasChanged()
    {
        var selectedKladosId = StoicheiaSymvasisDtoForEdit.KladosId;
        var selectedEidikotitaId = StoicheiaSymvasisDtoForEdit.EidikotitaId;

        if (selectedKladosId == null)
        {
            if (selectedEidikotitaId != null)
            {
                // Looked up in the current EidikotitesKladou, so the id must be one of the
                // specialties currently offered.
                var selectedEidikotita = EidikotitesKladou.FirstOrDefault(e => e.Id == selectedEidikotitaId.Value);
                StoicheiaSymvasisDtoForEdit.EidikotitaPerigrafi = selectedEidikotita.Perigrafi;

                var selectedKlados = KladoiMeEidikotites.FirstOrDefault(k => k.Eidikotites.Any(e => e.Id == selectedEidikotitaId.Value));
                FilteredKladoiMeEidikotites = KladoiMeEidikotites.Where(k => k.TomeasId == selectedKlados.TomeasId).ToList();
                EidikotitesKladou = selectedKlados.Eidikotites;
                StoicheiaSymvasisDtoForEdit.KladosId = selectedKlados.Id;
                StoicheiaSymvasisDtoForEdit.KladosPerigrafi = selectedKlados.Perigrafi;
                SelectedTomeas = selectedKlados.TomeasId;
            }
            else
            {
                StoicheiaSymvasisDtoForEdit.EidikotitaPerigrafi = null;
            }
        }
        else
        {
            // With a branch already set, only the descriptions are refreshed; the branch
            // description comes from the branch that owns the specialty, not from KladosId.
            if (selectedEidikotitaId != null)
            {
                var selectedEidikotita = EidikotitesKladou.FirstOrDefault(e => e.Id == selectedEidikotitaId.Value);
                StoicheiaSymvasisDtoForEdit.EidikotitaPerigrafi = selectedEidikotita.Perigrafi;

                var selectedKladosForText = KladoiMeEidikotites.FirstOrDefault(k => k.Eidikotites.Any(e => e.Id == selectedEidikotitaId.Value));
                StoicheiaSymvasisDtoForEdit.KladosPerigrafi = selectedKladosForText.Perigrafi;
            }
            else
            {
                StoicheiaSymvasisDtoForEdit.EidikotitaPerigrafi = null;
            }
        }
    }

    /// <summary>
    /// Mirror of OnEpilogiMonoEidikotitasChanged for the duties fields, updating
    /// SelectedTomeasKathikonton and the duties lists.
    /// </summary>
    public void OnEpilogiMonoEidikotitasKathikontonChanged()
    {
        var selectedKladosKathikontonId = StoicheiaSymvasisDtoForEdit.KladosKathikontonId;
        var selectedEidikotitaId = StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId;

        if (selectedKladosKathikontonId == null)
        {
            if (selectedEidikotitaId != null)
            {
                var selectedEidikotita = EidikotitesKladouKathikonton.FirstOrDefault(e => e.Id == selectedEidikotitaId.Value);
                StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonPerigrafi = selectedEidikotita.Perigrafi;

                var selectedKlados = KladoiMeEidikotites.FirstOrDefault(k => k.Eidikotites.Any(e => e.Id == selectedEidikotitaId.Value));
                FilteredKathikontonKladoiMeEidikotites = KladoiMeEidikotites.Where(k => k.TomeasId == selectedKlados.TomeasId).ToList();
                EidikotitesKladouKathikonton = selectedKlados.Eidikotites;
                StoicheiaSymvasisDtoForEdit.KladosKathikontonId = selectedKlados.Id;
                StoicheiaSymvasisDtoForEdit.KladosKathikontonPerigrafi = selectedKlados.Perigrafi;
                SelectedTomeasKathikonton = selectedKlados.TomeasId;
            }
            else
            {
                StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonPerigrafi = null;
            }
        }
        else
        {
            if (selectedEidikotitaId != null)
            {
                var selectedEidikotita = EidikotitesKladouKathikonton.FirstOrDefault(e => e.Id == selectedEidikotitaId.Value);
                StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonPerigrafi = selectedEidikotita.Perigrafi;

                var selectedKladosForText = KladoiMeEidikotites.FirstOrDefault(k => k.Eidikotites.Any(e => e.Id == selectedEidikotitaId.Value));
                StoicheiaSymvasisDtoForEdit.KladosKathikontonPerigrafi = selectedKladosForText.Perigrafi;
            }
            else
            {
                StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonPerigrafi = null;
            }
        }
    }

    #endregion

    #region Symvasis Methods

    /// <summary>
    /// Syncs the contract's tag links with the selected ids. Missing ids are added and unselected
    /// ones are removed, while links already present keep their existing objects. Example: links
    /// {1,2} with selection {2,3} add 3 to give {1,2,3}, and the filter then leaves {2,3}.
    /// </summary>
    public void OnEtiketaSelectionChanged(SymvasiMeStoicheiaDto symvasi, List<int> etiketesIds)
    {
        // A null or empty selection replaces the links with a fresh empty list instead of
        // filtering.
        if (etiketesIds == null || !etiketesIds.Any())
        {
            symvasi.Etiketes = new List<FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.SymvasiEtiketaDto>();
            return;
        }
        foreach (int etiketaId in etiketesIds)
        {
            // Skipping ids that already have a link avoids duplicates and keeps existing link
            // objects unchanged.
            if (symvasi.Etiketes.Any(e => e.EtiketaId == etiketaId) == false)
            {
                symvasi.Etiketes.Add(new FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.SymvasiEtiketaDto
                {
                    EtiketaId = etiketaId,
                    SymvasiId = symvasi.Id
                });
            }
        }
        symvasi.Etiketes = symvasi.Etiketes.Where(se => etiketesIds.Contains(se.EtiketaId)).ToList();

    }

    /// <summary>
    /// Virtual so a derived service can change deletion. It only calls the HTTP delete and raises
    /// no event, so the caller has to refresh.
    /// </summary>
    public virtual async Task DeleteStoicheiaSymvasis(int stoicheioSymvasisId)
    {
        await StoicheiaSymvasisHttpService.Delete(stoicheioSymvasisId);
    }

    /// <summary>
    /// Rebuilds the row list from Symvaseis, flags the active row, orders the rows, picks
    /// TeleutaiaEnergiSymvasi and then computes each row's end date. With no contracts, the list is
    /// left empty and TeleutaiaEnergiSymvasi keeps its old value.
    /// </summary>
    protected void _fillSymvaseisViewModel()
    {
        SymvaseisMeStoicheiaList = new List<SymvaseisMeStoixeiaVm>();

        if (Symvaseis != null && Symvaseis.Count > 0)
        {
            //we apply Symvasi even for a single Symvasi
            SymvasiMeStoicheiaDto symvasiEnergo = Symvaseis.Where(s => s.Eos == null).FirstOrDefault();

            // Latest end date among contracts that have elements and have not ended yet. LINQ Max
            // over nullable dates gives null when none qualify, and then no contract matches
            // below.
            DateTime? maxApoEnergosSymvasis = Symvaseis.Where(s => s.StoicheiaSymvasis.Count()>0 && s.Eos >= DateTime.Now).Max(s => s.Eos);

            foreach (var symvasi in Symvaseis)
            {
                //Symvaseis with StoicheiaSymvasis
                if (symvasi.StoicheiaSymvasis.Count > 0)
                {
                    bool isEnergoSymvasiEpomenaStoixeio = symvasi.Eos == maxApoEnergosSymvasis;
                    // The active element is the latest one that has already started. When all of a
                    // contract's elements start in the future, DateTime.Now is the fallback, so
                    // none of them can match.
                    var onlyPrevDateStoi = symvasi.StoicheiaSymvasis.Where(ss => ss.Apo <= DateTime.Now);
                    DateTime maxApoPrevDateStoi = onlyPrevDateStoi.Any() ? onlyPrevDateStoi.Max(ss => ss.Apo) : DateTime.Now;

                    foreach (var stoicheioSymvasis in symvasi.StoicheiaSymvasis)
                    {
                        // Active-row rule: with an open-ended contract, only its element whose Apo
                        // equals maxApoPrevDateStoi is active. Otherwise the same element test
                        // applies to any contract whose Eos equals maxApoEnergosSymvasis. Example:
                        // elements starting on day 10 and day 40, with today being day 50, mark
                        // the day 40 row active.
                        var symvaseisMeStoixeio = new SymvaseisMeStoixeiaVm
                        {
                            Symvasi = symvasi,
                            StoicheioSymvasis = stoicheioSymvasis,
                            SynoloStoicheionSymvasis = symvasi.StoicheiaSymvasis.Count,
                            IsEnergiSymvasi = symvasiEnergo != null
                                                ? symvasiEnergo.Id == symvasi.Id && stoicheioSymvasis.Apo == maxApoPrevDateStoi
                                                : isEnergoSymvasiEpomenaStoixeio && stoicheioSymvasis.Apo == maxApoPrevDateStoi
                        };

                        // Attaches the initial scale table only when the tables are loaded and the
                        // element names one; a table id with no match leaves PinakasKlimakion
                        // null.
                        if (PinakesKlimakion?.Count > 0 && symvaseisMeStoixeio.StoicheioSymvasis!=null && symvaseisMeStoixeio.StoicheioSymvasis.ArchikosPinakasKlimakionId != null)
                            symvaseisMeStoixeio.PinakasKlimakion = PinakesKlimakion.Where(pk => pk.Id == symvaseisMeStoixeio.StoicheioSymvasis.ArchikosPinakasKlimakionId).FirstOrDefault();

                        SymvaseisMeStoicheiaList.Add(symvaseisMeStoixeio);
                    }
                }
                else // Symvaseis without StoicheiaSymvasis
                {
                    SymvaseisMeStoicheiaList.Add(new SymvaseisMeStoixeiaVm
                    {
                        Symvasi = symvasi,
                        StoicheioSymvasis = null,
                        IsEnergiSymvasi = false
                    });
                }
            }

            //Order the SymvaseisMeStoicheiaList VM List before creating the itemsGroupped
            //Group and Order again
            SymvaseisMeStoicheiaList = SymvaseisMeStoicheiaList
                                            .OrderByDescending(sms => sms.StoicheioSymvasis?.Apo)
                                            .GroupBy(x => x.Symvasi.Id)
                                            .OrderByDescending(x => x.Max(ss => ss.StoicheioSymvasis?.Apo))
                                            .SelectMany(x => x.ToList())
                                            .ToList();

            // get from SymvaseisMeStoicheiaList the last element and then the iformation from the LIST<Symvaseis> of parameter
            if (Symvaseis.Count > 0)
            {
                // Always has a row here, because every contract adds at least one row.
                var teleutaiaSymMeSt = SymvaseisMeStoicheiaList[0];
                TeleutaiaEnergiSymvasi = Symvaseis.FirstOrDefault(s => s.Id == teleutaiaSymMeSt.Symvasi.Id);

            }

            // compute each StoSymvasi YpologismenoEos
            _calcRightEosForStoicheiaSymvasis();


        }
    }

    /// <summary>
    /// Each element's computed end is the day before the next element of the same contract starts.
    /// The contract's last element in start order takes the contract's Eos. Example: elements
    /// starting on day 10 and day 40 of a contract ending on day 90 get ends of day 39 and day 90.
    /// </summary>
    protected void _calcRightEosForStoicheiaSymvasis()
    {
        for (int i = 0; i < SymvaseisMeStoicheiaList.Count(); i++)
        {
            int symvasiId = SymvaseisMeStoicheiaList[i].Symvasi.Id;
            int? stoixeioSymvasisId = SymvaseisMeStoicheiaList[i].StoicheioSymvasis?.Id;

            // Rows of the same contract, in ascending start order; it is rebuilt on every pass and
            // holds the same row objects as SymvaseisMeStoicheiaList.
            var symId = SymvaseisMeStoicheiaList.Where(s => s.Symvasi.Id == symvasiId).OrderBy(s => s.StoicheioSymvasis?.Apo).ToList();
            if (stoixeioSymvasisId != null)
            {
                for (int sti = 0; sti < symId.Count(); sti++)
                {
                    if (stoixeioSymvasisId != null && symId[sti].StoicheioSymvasis.Id == stoixeioSymvasisId && sti + 1 < symId.Count())
                    {
                        SymvaseisMeStoicheiaList[i].YpologismenoEos = symId[sti + 1].StoicheioSymvasis.Apo.AddDays(-1);
                    }
                }
            }

            // Runs for every row, including a contract's only null-element row, which then takes
            // the contract's Eos.
            symId.Last().YpologismenoEos = symId.Last().Symvasi.Eos;
        }
    }

    /// <summary>
    /// Recomputes everything derived from the edited contract. A flag is left unchanged, not reset,
    /// when its inputs are missing: for example, IsEditSymvasiMonimos when EidiSymvasis is null.
    /// </summary>
    private void _calcEditSymvasiData()
    {

        if (editSymvasi != null && editSymvasi.StoicheiaSymvasis != null)
        {
            // Replaces the element list with a new list sorted newest first, so the edit view
            // shows the latest element on top.
            editSymvasi.StoicheiaSymvasis = editSymvasi.StoicheiaSymvasis.OrderByDescending(ss => ss.Apo).ToList();
        }
        if (editSymvasi != null && editSymvasi.StoicheiaSymvasis != null && editSymvasi.StoicheiaSymvasis.Count() > 0)
        {
            MinApoDate = editSymvasi.StoicheiaSymvasis.Min(ss => ss.Apo);
        }
        else
        {
            MinApoDate = null;
        }

        if (editSymvasi != null && SymvaseisMeStoicheiaList != null)
        {
            // Takes the flag from the first row of this contract in SymvaseisMeStoicheiaList,
            // which after its ordering is the row with the latest start.
            IsEditVmEnergiSymvasi = SymvaseisMeStoicheiaList.Where(x => x.Symvasi.Id == editSymvasi.Id).Select(x => x.IsEnergiSymvasi).FirstOrDefault();
        }
        else
        {
            IsEditVmEnergiSymvasi = false;
        }

        if (editSymvasi != null && EidiSymvasis != null)
        {
            // True only when the contract's type is found and its work relationship is
            // MonimosYpallilos; an unknown type id gives false.
            IsEditSymvasiMonimos = EidiSymvasis?.Where(es => es.Id == editSymvasi.EidosSymvasisId).Select(es => es)?.FirstOrDefault()?.SchesiErgasias == SchesiErgasias.MonimosYpallilos;
        }

        if (editSymvasi != null && editSymvasi.StoicheiaSymvasis != null)
        {
            // True unless every element starts on or before the cutoff date; for an empty element
            // list, All is true, so the flag is false.
            IsEditSymvasiHasKladoAndEidikotita = !editSymvasi.StoicheiaSymvasis.All(ss => ss.Apo <= ImerominiaAllagisTropouLeitourgiasKladonEidikotiton);
        }
    }

    /// <summary>
    /// Starts a new contract with Id 0 and an empty element list. Assigning it through EditSymvasi
    /// runs the derived-flag calculation.
    /// </summary>
    public void OnCreateSymvasiClicked()
    {

        EditSymvasi = new SymvasiMeStoicheiaDto
        {
            ErgazomenosId = ViewData.ErgazomenosId,
            StoicheiaSymvasis = new List<StoicheiaSymvasisDto>()
        };
    }

    public void OnEditSymvasiClicked(int symvasiId)
    {
        // Null when no loaded contract has that id, which turns edit mode off.
        EditSymvasi = Symvaseis.Where(s => s.Id == symvasiId).FirstOrDefault();
    }

    public void OnSymvasiStateChanged()
    {
        OnSymvaseisChange(this, false);
    }

    /// <summary>
    /// Only one open-ended contract is allowed. Saving a contract with no Eos shows an error if a
    /// different contract already has no Eos; editing that same open contract is allowed.
    /// </summary>
    public async Task OnSymvasiSaveClicked()
    {
        if (EditSymvasi != null)
        {
            var symvasiEnergo = (Symvaseis.FirstOrDefault(s => s.Eos == null))?.Id;
            bool isGenikiSymvasiExisted = symvasiEnergo != null && symvasiEnergo != EditSymvasi.Id;

            //Gen update
            if (EditSymvasi.Eos == null && isGenikiSymvasiExisted)
                Toaster.Error("Υπάρχει ήδη Σύμβαση με κενό το πεδίο Έως");
            else
            {
                // Id 0 marks a new contract: it is created, and the id returned by the server is
                // copied back so later saves become updates.
                if (EditSymvasi.Id == 0)
                {
                    EditSymvasi.ErgodotisId = 1;
                    if (SymvasiHttpService != null)
                    {
                        SymvasiDto c = await SymvasiHttpService.Create(EditSymvasi);
                        EditSymvasi.Id = c.Id;
                    }
                }
                else
                {
                    await SymvasiHttpService.Update(EditSymvasi);
                }
            }
        }

        // Raised even when nothing was saved or the error was shown, so listeners refresh in every
        // case.
        OnSymvaseisChange(this, false);
    }

    /// <summary>
    /// Does nothing for a null id. After deleting, it raises the change event with true, the only
    /// place that passes true.
    /// </summary>
    public async Task DeleteSymvasi(int? IdSymvasisToDelete)
    {
        if (IdSymvasisToDelete.HasValue)
        {
            await SymvasiHttpService.Delete(IdSymvasisToDelete.Value);
            IdSymvasisToDelete = null;
            OnSymvaseisChange(this, true);
        }
    }

    #endregion

    #region Modal

    /// <summary>
    /// Copies the modal's branch and specialty choices into the element of EditSymvasi that has the
    /// same Id. Each value is looked up in the list currently offered, so an id not found there is
    /// written back as null. This close handler does not clear StoicheiaSymvasisDtoForEdit or raise
    /// an event.
    /// </summary>
    public void OnModalKladosEidikotitaEditClosed()
    {
        var currentItem = EditSymvasi.StoicheiaSymvasis.FirstOrDefault(ss => ss.Id == StoicheiaSymvasisDtoForEdit.Id);

        if (currentItem != null)
        {
            if (StoicheiaSymvasisDtoForEdit.EidikotitaId != null && EidikotitesKladou != null)
            {
                var selectedEidikotita = EidikotitesKladou.FirstOrDefault(k => k.Id == StoicheiaSymvasisDtoForEdit.EidikotitaId);
                currentItem.EidikotitaId = selectedEidikotita?.Id;
                currentItem.EidikotitaPerigrafi = selectedEidikotita?.Perigrafi;
            }

            if (StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId != null && EidikotitesKladouKathikonton != null)
            {
                var selectedEidikotita = EidikotitesKladouKathikonton.FirstOrDefault(k => k.Id == StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId);
                currentItem.EidikotitaKathikontonId = selectedEidikotita?.Id;
                currentItem.EidikotitaKathikontonPerigrafi = selectedEidikotita?.Perigrafi;
            }

            if (StoicheiaSymvasisDtoForEdit.KladosId != null && FilteredKladoiMeEidikotites != null)
            {
                var selectedKlados = FilteredKladoiMeEidikotites.FirstOrDefault(k => k.Id == StoicheiaSymvasisDtoForEdit.KladosId);
                currentItem.KladosId = selectedKlados?.Id;
                currentItem.KladosPerigrafi = selectedKlados?.Perigrafi;
            }

            if (StoicheiaSymvasisDtoForEdit.KladosKathikontonId != null && FilteredKathikontonKladoiMeEidikotites != null)
            {
                var selectedKlados = FilteredKathikontonKladoiMeEidikotites.FirstOrDefault(k => k.Id == StoicheiaSymvasisDtoForEdit.KladosKathikontonId);
                currentItem.KladosKathikontonId = selectedKlados?.Id;
                currentItem.KladosKathikontonPerigrafi = selectedKlados?.Perigrafi;
            }
        }

        IsKladosEidikotitaModalOpen = false;
    }

    /// <summary>
    /// Uses the Eidikotites list filled by GetKladousEidikotitesPrin2023 rather than the per-branch
    /// lists. It then clears the working copy and raises OnSymvaseisChange with false through
    /// OnSymvasiStateChanged.
    /// </summary>
    public void OnModalEidikotitaEditClosed()
    {
        var currentItem = EditSymvasi.StoicheiaSymvasis.FirstOrDefault(ss => ss.Id == StoicheiaSymvasisDtoForEdit.Id);

        if (StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId != null && currentItem != null)
        {
            // Dereferenced directly below, so the chosen id must exist in Eidikotites.
            var selectedEidikotita = Eidikotites.FirstOrDefault(k => k.Id == StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId);
            currentItem.EidikotitaKathikontonId = StoicheiaSymvasisDtoForEdit.EidikotitaKathikontonId;
            currentItem.EidikotitaKathikontonPerigrafi = selectedEidikotita.Perigrafi;
        }

        IsEidikotitaKathikontonModalOpen = false;
        StoicheiaSymvasisDtoForEdit = null;

        OnSymvasiStateChanged();
    }

    /// <summary>
    /// Same flow as OnModalEidikotitaEditClosed, but for the duties branch; it looks the branch up
    /// in Kladoi.
    /// </summary>
    public void OnModalKladosEditClosed()
    {
        var currentItem = EditSymvasi.StoicheiaSymvasis.FirstOrDefault(ss => ss.Id == StoicheiaSymvasisDtoForEdit.Id);

        if (StoicheiaSymvasisDtoForEdit.KladosKathikontonId != null && currentItem != null)
        {
            var selectedKlados = Kladoi.FirstOrDefault(k => k.Id == StoicheiaSymvasisDtoForEdit.KladosKathikontonId);
            currentItem.KladosKathikontonId = StoicheiaSymvasisDtoForEdit.KladosKathikontonId;
            currentItem.KladosKathikontonPerigrafi = selectedKlados.Perigrafi;
        }


        IsKladosKathikontonModalOpen = false;
        StoicheiaSymvasisDtoForEdit = null;

        OnSymvasiStateChanged();

    }

    #endregion

    #region OnChange

    /// <summary>
    /// Forwards the document list to subscribers synchronously and returns a completed task so it
    /// can be used as an async callback; no subscribers means nothing happens.
    /// </summary>
    public Task OnEggrafaErgazomenouChanged(List<ErgazomenosEggrafoListDto> eggrafa)
    {
        OnEggrafaErgazomenouChange?.Invoke(this, eggrafa);
        return Task.CompletedTask;
    }

    #endregion
}
