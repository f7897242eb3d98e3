/*
 * Holds the state behind a Blazor page that edits one KatastasiParousiologiouDto and the
 * per-ergazomenos data under it. The constructor receives the target id, then
 * InitParousiologioModelData loads the record or creates a blank one, and InitFilters syncs its
 * year, month and organogramma strings with the UI fields. LoadLists fills the dropdown sources
 * through the HTTP services. Save, lock, unlock and review calls go through
 * ParousiologioHttpService, and the Antlisi handlers start server-side jobs through
 * MisthodosiaSignalrService. ParousiologioModel is shared by nearly every method, so it must be
 * loaded before they run.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
public class ParousiologioStateService
{
    public ParousiologioHttpService ParousiologioHttpService { get; }
    public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; }
    public MisthodosiaSignalrService MisthodosiaSignalrService { get; }

    public ThesiHttpService ThesiHttpService { get; set; }
    public NavigationManager NavigationManager { get; }
    public IToaster Toaster { get; }
    public IMisthodosiaAppStateService AppStateSrv { get; }

    /// <summary>
    /// Only the year and month matter: when taken from a stored model, Etos and Minas become a
    /// DateTime on day 1 of that month.
    /// </summary>
    public DateTime ImerominiaParousiologiou { get; set; } = DateTime.Now;
    public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
    public Subset<ThesiDto> TheseisSubset { get; set; } = new();
    /// <summary>
    /// Source for a yes/no dropdown bound to a bool, with true first.
    /// </summary>
    public List<Pair<bool, string>> DummyDropdown { get; set; } = new() {
        new(true, "Ναι"), new(false, "Όχι")
    };

    /// <summary>
    /// The same instance is handed to every ReportMenuItem, so the ParousiologioId set here after
    /// loading reaches the report request.
    /// </summary>
    public ParousiologioErgazomenouReportFilters _customFormRequest { get; set; } = new();
    /// <summary>
    /// A parousiologioId of 0 or less makes InitParousiologioModelData build a new, unsaved model
    /// instead of fetching one.
    /// </summary>
    public ParousiologioStateService(ParousiologioHttpService parousiologioHttpService,
    PairsMisthodosiaHttpService pairsMisthodosiaHttpService,
    MisthodosiaSignalrService misthodosiaSignalrService,
     ThesiHttpService thesiHttpService,
    IToaster toaster,
    IMisthodosiaAppStateService appStateSrv,
    NavigationManager navigationManager,
    int parousiologioId)
    {
        ParousiologioHttpService = parousiologioHttpService;
        PairsMisthodosiaHttpService = pairsMisthodosiaHttpService;
        MisthodosiaSignalrService = misthodosiaSignalrService;
        ThesiHttpService = thesiHttpService;
        Toaster = toaster;
        AppStateSrv = appStateSrv;
        NavigationManager = navigationManager;
        ParousiologioId = parousiologioId;
    }

    #region Edit parousiologio section
    public int ParousiologioId { get; set; }
    public KatastasiParousiologiouDto ParousiologioModel { get; set; }
    public bool CanUserChangeErgazomeno
    {
        get
        {
            // True only for SupportStaff or Admin; a null AppStateSrv or User yields false.
            return (AppStateSrv?.User?.Role == AppRole.SupportStaff ||
                    AppStateSrv?.User?.Role == AppRole.Admin);
        }
    }
    #endregion

    #region edit parousiologio ergazomenou section
    public int? SelectedErgazomenosId
    {
        get
        {
            // Null when no ergazomenos is being edited or it has no Ergazomenos.
            return EditParousiologioErgazomenosModel?.Ergazomenos?.ErgazomenosId;
        }
    }
    public GroupedKatastasiParousiologiouErgazomenonDto EditParousiologioErgazomenosModel { get; set; }
    public ParousiologioErgazomenosDto TeleutaiaXronikaAnatheorisiEditModel
    {
        get
        {
            // Picks the entry with the latest CreationTime. EditParousiologioErgazomenosModel must
            // be filled first, since it is dereferenced without a null check.
            return EditParousiologioErgazomenosModel.KatastasisParousiologiou
                .MaxBy(kpe => kpe.CreationTime);
        }
    }
    public bool CanDoEnergiesStoParousiologioErgazomenos
    {
        get
        {
            // True when no entry is Kleidomenos, which includes an empty list.
            return EditParousiologioErgazomenosModel.KatastasisParousiologiou
            .All(p => p.Katastasi != KatastasiParousiologioErgazomenos.Kleidomenos);
        }
    }
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    public List<Pair<int, string>> OmadesMisthodosias { get; set; }
    public List<Pair<KatastasiParousiologioErgazomenos, string>> KatastaseisParousiologiouErgazomenos { get; set; }
    public List<Pair<ParousiologioEidosDedomenon, string>> KatastaseisParousiologiouEidosDedomenon { get; set; }
    public List<Pair<TroposXrisisYperorion, string>> TropoiXrisisYperorion { get; set; }
    #endregion

    public List<ReportMenuItem> Reports
    {
        get
        {
            // A new list is built on every read, with a single item that points to the shared
            // _customFormRequest.
            var retVal = new List<ReportMenuItem>();

            retVal.Add(new ReportMenuItem()
            {
                Section = "Εκτύπωση Κατάστασης Παρουσιολογίου",
                Page = "/MisthodosiaViewReports/ReportParousiesApoParousiologio/",
                CustomFormRequest = _customFormRequest
            });
            return retVal;
        }
    }

    public async Task LoadLists()
    {
        // The enum lists are built locally; the three awaited calls below then run one after
        // another.
        KatastaseisParousiologiouErgazomenos = EnumHelper.GetDescriptionsListEnum<KatastasiParousiologioErgazomenos>();
        KatastaseisParousiologiouEidosDedomenon = EnumHelper.GetDescriptionsListEnum<ParousiologioEidosDedomenon>();
        TropoiXrisisYperorion = EnumHelper.GetDescriptionsListEnum<TroposXrisisYperorion>();
        EidiSymvasis = await PairsMisthodosiaHttpService.GetEidiSymvasisBaseCached();
        OmadesMisthodosias = await PairsMisthodosiaHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
        // A Length of 99999 asks for the positions in one subset rather than page by page.
        SubsetRequest thesiRequest = new() { Length = 99999 };
        TheseisSubset = await ThesiHttpService.GetSubset(thesiRequest);
    }

    public async Task InitParousiologioModelData()
    {
        //* Πάρε το στιγμιότυπο με το ParousiologioId
        if (ParousiologioId > 0)
        {
            ParousiologioModel = await ParousiologioHttpService.GetById(ParousiologioId);
        }
        else
        {
            //* Αν δεν υπάρχει, φτιάξε ένα καινούριο
            ParousiologioModel = new KatastasiParousiologiouDto();
        }
        // The check reads the model's Id rather than ParousiologioId, so a blank model always
        // starts at the current date.
        if (ParousiologioModel.Id == 0)
        {
            ImerominiaParousiologiou = DateTime.Now;
        }
        else
        {
            _customFormRequest.ParousiologioId = ParousiologioModel.Id;
            ImerominiaParousiologiou = new DateTime(ParousiologioModel.Etos, ParousiologioModel.Minas, 1);
        }
    }
    /// <summary>
    /// Call after InitParousiologioModelData. Without a model it does nothing.
    /// </summary>
    public void InitFilters()
    {
        if (ParousiologioModel is null)
        {
            return;
        }
        // The direction of sync depends on the Id: a new model takes year and month from the date
        // picker, while a stored model overwrites the picker.
        if (ParousiologioModel.Id == 0)
        {
            ParousiologioModel.Etos = ImerominiaParousiologiou.Year;
            ParousiologioModel.Minas = ImerominiaParousiologiou.Month;
        }
        else
        {
            ImerominiaParousiologiou = new DateTime(ParousiologioModel.Etos, ParousiologioModel.Minas, 1);
        }
        // Turns the stored filter strings into id lists for the filter UI.
        // OnOrganogrammaFilterChanged performs the reverse conversion.
        OrganogrammaFilters.OrganogrammaIds = ParousiologioModel.Organogramma.ExtractListApoFiltroYpologismou<int>();
        OrganogrammaFilters.MonadesIds = ParousiologioModel.Monada.ExtractListApoFiltroYpologismou<int>();
    }

    public async Task OnSaveParousiologioModelClicked()
    {
        KatastasiParousiologiouDto saveResult = null;
        // Copies the picker's year and month into the model before sending, so a change in the UI
        // is saved even if InitFilters is not run again.
        ParousiologioModel.Etos = ImerominiaParousiologiou.Year;
        ParousiologioModel.Minas = ImerominiaParousiologiou.Month;

        if (ParousiologioModel.Id == 0)
        {
            saveResult = await ParousiologioHttpService.Create(ParousiologioModel);
        }
        else
        {
            saveResult = await ParousiologioHttpService.Update(ParousiologioModel);
        }
        // A null result leaves the current model and id untouched.
        if (saveResult is not null)
        {
            ParousiologioModel = saveResult;
            // Must be read before ParousiologioId is overwritten on the next line, or a new record
            // would never trigger navigation.
            bool isNewParousiologio = ParousiologioId == 0;
            ParousiologioId = ParousiologioModel.Id;
            if (isNewParousiologio)
            {
                // Moves to the route with the new id, so the page continues with the stored
                // record.
                NavigationManager.NavigateTo($"/Parousiologia/{ParousiologioModel.Id}");
            }
        }
    }

    public async Task FillErgazomenosParousiologioEditModel(int ergazomenosId, bool isDelete = false)
    {
        // isDelete only clears the local edit model and makes no server call.
        if (isDelete)
        {
            EditParousiologioErgazomenosModel = null;
        }
        else
        {
            var result = await ParousiologioHttpService.GetGroupedParousiologioErgazomenos(ParousiologioId, ergazomenosId);

            // A null response keeps the previously shown ergazomenos model.
            if (result is not null)
            {
                EditParousiologioErgazomenosModel = result;
            }

        }
    }

    public async Task KleidomaErgazomenosParousiologio(int ergazomenosId)
    {
        // These calls change server state only and do not refresh
        // EditParousiologioErgazomenosModel. Calling FillErgazomenosParousiologioEditModel
        // afterwards reloads it.
        await ParousiologioHttpService.KleidomaErgazomenosParousiologioAsync(ParousiologioId, ergazomenosId);
    }

    public async Task KsekleidomaKatastasisErgazomenou(int ergazomenosId)
    {
        await ParousiologioHttpService.KsekleidomaKatastasisErgazomenouAsync(ParousiologioId, ergazomenosId);
    }
    public async Task AnatheorisiKatastasisErgazomenou(int ergazomenosId)
    {
        await ParousiologioHttpService.AnatheorisiKatastasisErgazomenouAsync(ParousiologioId, ergazomenosId);
    }

    public void OnOrganogrammaFilterChanged(PropertyFilter filter)
    {
        // The filter argument is ignored: the whole of OrganogrammaFilters is serialized back into
        // the model strings.
        ParousiologioModel.Organogramma = OrganogrammaFilters.OrganogrammaIds.CreateStringApoListFiltronYpologismou();
        ParousiologioModel.Monada = OrganogrammaFilters.MonadesIds.CreateStringApoListFiltronYpologismou();
    }

    public void OnOrganogrammaFiltersChanged(PropertyFilter[] filters)
    {
        // Same conversion as the single-filter handler, for changes that arrive as a batch.
        ParousiologioModel.Organogramma = OrganogrammaFilters.OrganogrammaIds.CreateStringApoListFiltronYpologismou();
        ParousiologioModel.Monada = OrganogrammaFilters.MonadesIds.CreateStringApoListFiltronYpologismou();
    }

    public async Task OnAntlisiOlonClicked(int? ergazomenosId = null)
    {
        // Uses ParousiologioModel.Id, not ParousiologioId, so a loaded model is required.
        // ergazomenosId is forwarded as given, including null.
        await MisthodosiaSignalrService.StartAntlisiOlonTonDedomenonParousiologiouAsync(ParousiologioModel.Id,ergazomenosId);
    }
    public async Task OnAntlisiErgazomenonClicked()
    {
        // Unlike the other Antlisi handlers, this one takes no ergazomenosId.
        await MisthodosiaSignalrService.StartAntlisiErgazomenonParousiologiouAsync(ParousiologioModel.Id);
    }
    public async Task OnAntlisiDedomenonAstheneiasClicked(int? ergazomenosId = null)
    {
        await MisthodosiaSignalrService.StartAntlisiDedomenonAstheneiasParousiologiouAsync(ParousiologioModel.Id, ergazomenosId);
    }
    public async Task OnAntlisiDedomenonApergionClicked(int? ergazomenosId = null)
    {
        await MisthodosiaSignalrService.StartAntlisiDedomenonApergionParousiologiouAsync(ParousiologioModel.Id, ergazomenosId);
    }

    public async Task OnAntlisiDedomenonApousionClicked(int? ergazomenosId = null)
    {
        // Like the other per-kind handlers, it passes the model's Id and the optional
        // ergazomenosId to the matching SignalR start method.
        await MisthodosiaSignalrService.StartAntlisiDedomenonApousionParousiologiouAsync(ParousiologioModel.Id, ergazomenosId);
    }

    public async Task OnAntlisiDedomenonYperorionClicked(int? ergazomenosId = null)
    {
        // Awaiting only covers starting the job through MisthodosiaSignalrService; nothing here
        // waits for a result or changes local state.
        await MisthodosiaSignalrService.StartAntlisiDedomenonYperorionParousiologiouAsync(ParousiologioModel.Id, ergazomenosId);
    }
}
