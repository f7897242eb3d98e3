/*
 * Shows and edits one employee record, either loaded by id from the route or newly created, on one
 * tabbed page. Startup loads lookup lists, the record and its contracts in parallel. After that it
 * builds the prior-service state, runs a first calculation and loads the document list. Two state
 * services are shared with child components: SymvaseisStateService for contracts and
 * ProypiresiesStateService for prior service. The shared document list and change callbacks keep
 * the children in step. Saving, editing the calculation date and contract or decision changes all
 * go through OnYpologismosChanged, which clamps the calculation date and fetches the calculation
 * result again.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergani;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Pym;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Proipiresies;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Topothetiseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Oikogeneia;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Axiologiseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Moriodotiseis;
using TopothetisiEfthnis = FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic.TopothetisiEfthnis;
using TopothetisiDto = FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic.TopothetisiDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;

[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
[Authorize]
[Route("/Ergazomenos/{ErgazomenosId:int}/")]
[Route("/Ergazomenos/Create")]
[Authorize]
public class ErgazomenosDetail : ComponentBase, IDisposable
{
    /// <summary>
    /// Filled by the reference captures in RenderMeloi; OnSaveClicked resets IsVMInitialized on
    /// each captured list so that it initializes itself again after an update. They stay null until
    /// the tab holding them has rendered.
    /// </summary>
    public MeloiErgazomenouList? TeknaErgazomenouListComponent;
    public MeloiErgazomenouList? SizigoiErgazomenouListComponent;
    public MeloiErgazomenouList? AllaErgazomenouListComponent;
    /// <summary>
    /// Captured when the tab holding the YpiresiakesMetavolesList component renders; OnSaveClicked
    /// calls ReloadGridData on it only when the capture exists.
    /// </summary>
    public YpiresiakesMetavolesList? YpiresiaskesMetavolesList;
    /// <summary>
    /// Replaced every time the record is loaded or an update returns a result. Each new context
    /// gets ValidateModel attached, and the EditForm is rendered only once this is set.
    /// </summary>
    private EditContext? _editContext;

    /// <summary>
    /// The initial instance is only a placeholder. The reference capture in the tab holding the
    /// AdeiologioList component replaces it with the rendered component, whose SubsetRequest then
    /// controls whether the filters appear.
    /// </summary>
    public AdeiologioList AdeiologioList { get; set; } = new AdeiologioList();

    /// <summary>
    /// Null on the Create route. A null value selects create mode throughout: no contracts, prior
    /// service, placements or calculation are loaded.
    /// </summary>
    [Parameter] public int? ErgazomenosId { get; set; }

    /// <summary>
    /// Supplies SelectedErgodotisId for a new record. The separate AppStateSrv property below, of
    /// the same service type, is used for user role checks and is passed to ErgazomenosVasikaPedia.
    /// </summary>
    [Inject] public IProsopikoAppStateService AppStateService { get; set; } = null!;
    [CascadingParameter] public AppFiltersStateStore AppFiltersStateStore { get; set; } = null!;
    /// <summary>
    /// The names cross over the types here: OrganogrammaPairsHttpService is a PairsHttpService,
    /// while the property named PairsHttpService is a PairsProsopikoHttpService and serves all the
    /// lookup lists in _LoadPairs.
    /// </summary>
    [Inject] public PairsHttpService OrganogrammaPairsHttpService { get; set; } = null!;
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
    [Inject] public MonadaHttpService monadaHttpService { get; set; } = null!;
    [Inject] public SymvasiHttpService SymvasiHttpService { get; set; } = null!;
    [Inject] public StoicheiaSymvasisHttpService StoicheiaSymvasisHttpService { get; set; } = null!;
    [Inject] public PinakesKlimakionHttpService PinakesKlimakionHttpService { get; set; } = null!;
    [Inject] public PinakesVathmonHttpService PinakesVathmonHttpService { get; set; } = null!;
    [Inject] public KladosHttpService KladosHttpService { get; set; } = null!;
    [Inject] public ProipiresiaHttpService ProipiresiaHttpService { get; set; } = null!;
    [Inject] public AitiologiaProypiresiasHttpService AitiologiaProypiresiasHttpService { get; set; } = null!;
    [Inject] public ErgazomenosProsopikoHttpService ErgazomenosHttpService { get; set; } = null!;
    [Inject] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; } = null!;
    [Inject] public YpologismosHttpService YpologismosHttpService { get; set; } = null!;
    [Inject] private NavigationManager NavManager { get; set; } = null!;
    [Inject] private IJSRuntime _jSRuntime { get; set; } = null!;
    [Inject] private IToaster _toaster { get; set; } = null!;
    [Inject] public IProsopikoAppStateService AppStateSrv { get; set; } = null!;
    /// <summary>
    /// Null until _LoadErgazomenosDetail finishes. It is replaced after a reload or a successful
    /// update, so child components receive the new instance on the next render.
    /// </summary>
    public ErgazomenosDetailDto? Model { get; set; }
    /// <summary>
    /// Lookup lists filled in parallel by _LoadPairs and passed straight to the child components
    /// and the combo box; each stays null until its request completes.
    /// </summary>
    public List<Pair<int, string>>? Fyla { get; set; }
    public List<Pair<int, string>>? KatastaseisErgazomenou { get; set; }
    public List<Pair<int, string>>? EidiTaftotitas { get; set; }
    public List<Pair<int, string>>? Chores { get; set; }
    public List<Pair<int, string>>? Autodioikiseis { get; set; }
    public List<Pair<int, string>>? AitiologiesApoxorisis { get; set; }
    public List<Pair<int, string>>? TropoiLeitourgiasYpologismou { get; set; }
    public List<Pair<int, string>>? Doys { get; set; }
    /// <summary>
    /// Built only in edit mode. _LoadSymvaseisErgazomenou creates the contract service before the
    /// prior-service service, because the prior-service constructor reads the latest active
    /// contract from it.
    /// </summary>
    public SymvaseisStateService? SymvaseisStateService { get; set; }
    public ProypiresiesStateService? ProypiresiesStateService { get; set; }
    /// <summary>
    /// Model with the Ypologismos data of the Ergazomenos
    /// </summary>
    public YpologismosProsopikouErgazomenosDto? YpologismosProsopikouErgazomenos { get; set; }
    /// <summary>
    /// Index into the main tab strip, kept in step with it through ActiveTabIndexChanged. Index 0
    /// also shows the second card of calculation tabs, index 9 hides the save button, and index 11
    /// is the documents tab chosen by the query string.
    /// </summary>
    public int ErgazomenosActiveTab { get; set; } = 0;
    /// <summary>
    /// Set from the EggrafoId query value and passed to EggrafaFullList so that it can open with
    /// that document selected.
    /// </summary>
    public int? ErgazomenosPreselectedEggrafoId { get; set; }
    /// <summary>
    /// Title, mode and visibility of the contract end or extension modal; OnLiksiSimvasis and
    /// OnParatasiSimvasis set all three together.
    /// </summary>
    public string? TitleModalLixisSimvasis { get; set; }
    public bool IsLiksiSimvasis { get; set; }
    /// <summary>
    /// Each flag wraps one load. They drive the loader, the disabled state of the matching tab and
    /// the spinner in its header.
    /// </summary>
    public bool IsErgazomenosLoading { get; set; } = false;
    public bool IsSymvaseisLoading { get; set; } = false;
    public bool IsProypiresiesLoading { get; set; } = false;
    public bool IsEggrafaLoading { get; set; } = false;
    public bool IsCalculatorModalOpen { get; set; }
    public bool IsSelectEtosModalOpen { get; set; }
    public bool IsLiksiModalOpen { get; set; } = false;
    public bool IsTabsDisabled { get; set; }
    /// <summary>
    /// False until OnInitializedAsync has finished the contract and prior-service setup; the
    /// calculation loader stays visible until then.
    /// </summary>
    public bool IsYpologismosReadyToStart { get; set; }
    /// <summary>
    /// Shows the date mismatch alert in the first tab when false; CheckImerominiesErgazomenou sets
    /// it back to true on each call.
    /// </summary>
    public bool IsImerominiesErgazomenouMatch { get; set; } = true;
    /// <summary>
    /// The update modal is open whenever this has a value; closing the modal or a completed save
    /// sets it back to null.
    /// </summary>
    public TyposEnimerosisKartelasErgazomenou? TyposEnimerosis { get; set; }
    /// <summary>
    /// One list shared by the page and all its children. Every child reports changes through
    /// OnEggrafaErgazomenouChanged, which replaces the list and passes it on to the contract
    /// service.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaErgazomenouList { get; set; } = new List<ErgazomenosEggrafoListDto>();
    /// <summary>
    /// Totals of time spent in positions of responsibility, one entry per kind, loaded only in edit
    /// mode and shown under the placement lists.
    /// </summary>
    public List<TopothetisiEfthnis>? TopoThetisisEfthnis { get; set; }
    /// <summary>
    /// Reset to the widest range on each CheckImerominiesErgazomenou call; only the maximum is
    /// narrowed, to the end date of an expired contract.
    /// </summary>
    public DateTime MaxImerominiaYpologismou { get; set; } = DateTime.MaxValue;
    public DateTime MinImerominiaYpologismou { get; set; } = DateTime.MinValue;
    /// <summary>
    /// Maps the nullable int of the combo box to the enum on Model. The getter and setter both read
    /// Model without a null check. A cleared combo box (null) leaves the mode as it was.
    /// </summary>
    public int? SelectedTroposLeitourgiasYpologismou
    {
        get { return (int?)Model.TroposLeitourgiasYpologismou; }
        set { if (value.HasValue) Model.TroposLeitourgiasYpologismou = (TroposLeitourgiasYpologismou)value.Value; }
    }

    /// <summary>
    /// Built anew on every read. The appointment or duty-start date is picked by
    /// YpologismosMeImerominiaDiorismou, and a null Model gives null for the id and that date.
    /// </summary>
    public ErgazomenosDetailBasicFormRequest _customReportsFormRequest
    {
        get
        {
            return new ErgazomenosDetailBasicFormRequest
            {
                ErgazomenosId = Model?.Id
               ,ImerominiaDiorismouAnalipsis = (Model == null) ? null : Model.YpologismosMeImerominiaDiorismou == true ? Model.ImerominiaDiorismou : Model.ImerominiaAnalipsisKathikontwn
               ,ImerominiaYpologismou = Model.ImerominiaYpologismou
            };
        }
    }

    /// <summary>
    /// Rebuilt on each render for the header ReportsHandler. Every item opens a page whose path
    /// ends with the employee id; with no Model that segment is empty.
    /// </summary>
    private List<ReportMenuItem> Reports
    {
        get
        {
            return new List<ReportMenuItem>
            {
                 new ReportMenuItem
                 {
                     Section = "Εκτύπωση Καρτέλας Εργαζομένου"
                    ,Page = $"/ProsopikoViewReports/KartelaErgazomenou/{Model?.Id}"
                    ,IsPostRequest = false
                 }
                ,new ReportMenuItem
                 {
                     Section = "Εκτύπωση Βεβαίωσης Εργασίας"
                    ,Page = $"/ProsopikoViewReports/VevaiosiErgasiasErgazomenou/{Model?.Id}"
                    ,IsPostRequest = false
                 }
                ,new ReportMenuItem
                 {
                     Section = "Εκτύπωση Βεβαίωσης Εργασίας με όλες τις συμβάσεις"
                    ,Page = $"/ProsopikoViewReports/VevaiosiErgasiasErgazomenouMeOlesTisSymvaseis/{Model?.Id}"
                    ,IsPostRequest = false
                 }
                ,new ReportMenuItem
                 {
                     Section = "Εκτύπωση Τελευταίας Απόφασης Βαθμού"
                    ,Page = $"/ProsopikoViewReports/ApofasiVathmouErgazomenouLatestReport/{Model?.Id}"
                    ,IsPostRequest = false
                 }
                ,new ReportMenuItem
                 {
                     Section = "Εκτύπωση Τελευταίας Απόφασης ΜΚ"
                    ,Page = $"/ProsopikoViewReports/ApofasiMKErgazomenouLatestReport/{Model?.Id}"
                    ,IsPostRequest = false
                 }

            };
        }
    }

    /// <summary>
    /// A fresh request object with the current id and calculation date, created for each report
    /// item that reads it.
    /// </summary>
    private YpologismosProsopikouFormRequest _formRequestYpologismou
    {
        get
        {
            return new YpologismosProsopikouFormRequest
            {
                ErgazomenosId = Model?.Id
               ,ImerominiaYpologismou = Model.ImerominiaYpologismou
            };
        }
    }
    /// <summary>
    /// The three calculation reports share the same kind of request, so each one prints for the
    /// calculation date chosen on screen at render time.
    /// </summary>
    private List<ReportMenuItem> ReportsProxeirouYpologismou
    {
        get
        {
            return new List<ReportMenuItem>
            {
                    new ReportMenuItem
                     {
                         Section = "Ατομικό Δελτίο Κατάταξης"
                        ,Page = "/ProsopikoViewReports/AtomikoDeltioKatataksisReport"
                        ,CustomFormRequest = _formRequestYpologismou
                     }
                    ,new ReportMenuItem
                     {
                         Section = "Διαπιστωτική Πράξη Βαθμού στην Ημ/νια Υπολογισμού"
                        ,Page = "/ProsopikoViewReports/DiapistotikiVathmouAtomikiReport"
                        ,CustomFormRequest = _formRequestYpologismou
                     }
                    ,new ReportMenuItem
                     {
                         Section = "Διαπιστωτική Πράξη Κλιμακίου στην Ημ/νια Υπολογισμού"
                        ,Page = "/ProsopikoViewReports/DiapistotikiMKAtomikiReport"
                        ,CustomFormRequest = _formRequestYpologismou
                     }
            };
        }
    }

    /// <summary>
    /// The order matters here. The contract service and Model must both exist before the
    /// prior-service service is built, and the first calculation needs both services in place. That
    /// is why the three independent loads run in parallel first and the rest run one after another.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        // The flag is raised and a render forced before any await, so the loader appears while the
        // parallel loads are running.
        IsErgazomenosLoading = true;
        StateHasChanged();
        await Task.WhenAll(new List<Task>()
        {
             _LoadPairs()
            ,_LoadErgazomenosDetail()
            ,_LoadSymvaseisErgazomenou()
        });
        // Placement totals are fetched only for a saved employee; in create mode
        // TopoThetisisEfthnis stays null and its block is not rendered.
        if (ErgazomenosId.HasValue)
        {
            var topoThetisisEfthinis =  await ErgazomenosHttpService.GetAthrismaDiastimatonSeThesiEfthinis(ErgazomenosId.Value);
            TopoThetisisEfthnis = topoThetisisEfthinis;
        }
        await _InitializeAndLoadProypiresiesErgazomenou();
        // The calculation loader is released only after this point, so a calculation started by a
        // child earlier would not show as ready.
        IsYpologismosReadyToStart = true;
        await OnYpologismosChanged();
        StateHasChanged();
        await LoadEggrafaErgazomenou();
        // Runs after the documents load so that the preselected tab and document can be applied
        // against a list that is already filled.
        checkIfPreselectedEggrafo();
    }

    /// <summary>
    /// Returns at once in create mode. Otherwise it builds the prior-service state with the latest
    /// active contract, the calculation date and the start date picked by the flag, then wires the
    /// three callbacks so the service can notify this page.
    /// </summary>
    private async Task _InitializeAndLoadProypiresiesErgazomenou()
    {
        if (!ErgazomenosId.HasValue) return;
        // Each callback is created with this page as receiver, so the page is asked to re-render
        // after the service invokes it.
        var onProypiresiesChanged = EventCallback.Factory.Create<FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.SynolaProipiresionDto>(this, new Action<FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.SynolaProipiresionDto>(OnProipiresiesChanged));
        var onImerominiaYpologismouChanged = EventCallback.Factory.Create(this, OnYpologismosChanged);
        var onEggrafaErgazomenouChanged = EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, new Action<List<ErgazomenosEggrafoListDto>>(OnEggrafaErgazomenouChanged));
        IsProypiresiesLoading = true;
        StateHasChanged();
        ProypiresiesStateService = new ProypiresiesStateService(
            ProipiresiaHttpService,
            monadaHttpService,
            AitiologiaProypiresiasHttpService,
            ErgazomenosId.Value,
            SymvaseisStateService!.TeleutaiaEnergiSymvasi!,
            Model!.ImerominiaYpologismou,
            Model.YpologismosMeImerominiaDiorismou ? Model.ImerominiaDiorismou : Model.ImerominiaAnalipsisKathikontwn,
            onProypiresiesChanged!,
            onImerominiaYpologismouChanged!,
            onEggrafaErgazomenouChanged!
            );
        // The tab for this service stays disabled until Initialize completes and the loading flag
        // is cleared.
        await ProypiresiesStateService!.Initialize();
        IsProypiresiesLoading = false;
    }

    /// <summary>
    /// In edit mode the record is fetched by id. In create mode an empty record is bound to the
    /// employer chosen in the app state. Both paths attach a new EditContext with per-change
    /// validation, so the form rebinds to the new Model.
    /// </summary>
    private async Task _LoadErgazomenosDetail()
    {
        if (ErgazomenosId.HasValue)
        {
            var ergazomenosDtoTask = await ErgazomenosHttpService.GetDetailById((int)ErgazomenosId);
            Model = ergazomenosDtoTask!;
        }
        else
        {
            Model = new ErgazomenosDetailDto();
            Model.ErgodotisId = AppStateService.SelectedErgodotisId;
        }
        _editContext = new EditContext(Model);
        _editContext.OnFieldChanged += ValidateModel;
        IsErgazomenosLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Creates the contract service only for a saved employee. It loads reference data first with
    /// InitData, then the contracts, and then copies the current Model into its view data.
    /// </summary>
    private async Task _LoadSymvaseisErgazomenou()
    {
        if (!ErgazomenosId.HasValue) return;
        SymvaseisComponentsViewData viewData = new SymvaseisComponentsViewData();
        viewData.ErgazomenosId = ErgazomenosId.Value;
        IsSymvaseisLoading = true;
        StateHasChanged();
        SymvaseisStateService = new SymvaseisStateService(viewData, SymvasiHttpService, StoicheiaSymvasisHttpService, PairsHttpService, OrganogrammaPairsHttpService, PinakesKlimakionHttpService, PinakesVathmonHttpService, KladosHttpService, _toaster);
        await SymvaseisStateService.InitData();
        // GetSymvaseis runs after InitData so the contracts are read with the reference data
        // already loaded; fillSymvasiStateService then needs Model, which the parallel detail load
        // is expected to have set.
        await SymvaseisStateService.GetSymvaseis();
        fillSymvasiStateService();
        IsSymvaseisLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Fetches the first 100 documents of the employee sorted by Id and filtered on ErgazomenosId.
    /// A missing response or data gives an empty list, and the result is passed to the contract
    /// service when that service exists.
    /// </summary>
    private async Task LoadEggrafaErgazomenou()
    {
        IsEggrafaLoading = true;
        StateHasChanged();
        SubsetRequest req = new SubsetRequest { StartIndex = 0, Length = 100 };
        req.Sorts = new List<PropertySort> { new PropertySort("Id", true) };
        req.Filters = new List<PropertyFilter>() {
            new PropertyFilter("ErgazomenosId", ErgazomenosId?.ToString())
        };
        var ergazomenoiEggrafaSubsetTask = await ErgazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(req);
        EggrafaErgazomenouList = ergazomenoiEggrafaSubsetTask?.Data?.ToList() ?? new List<ErgazomenosEggrafoListDto>();
        if (SymvaseisStateService != null)
        {
            SymvaseisStateService.Eggrafa = EggrafaErgazomenouList;
        }
        IsEggrafaLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Validates the whole model on every field change, so messages for all fields refresh as soon
    /// as any single field is edited.
    /// </summary>
    void ValidateModel(object? sender, FieldChangedEventArgs e)
    {
        _editContext!.Validate();
    }

    #region Pairs

    /// <summary>
    /// Raised around the calculation request. It disables the decision and calculation tabs of the
    /// second card and shows the calculation loader.
    /// </summary>
    public bool IsYpologismosLoading { get; private set; } = false;

    /// <summary>
    /// Runs all eight lookup requests in parallel. Each result is assigned through LoadList as soon
    /// as it arrives, so one slow list does not hold back the others.
    /// </summary>
    async Task _LoadPairs()
    {
        await Task.WhenAll(new List<Task>()
        {
             LoadList(lst => { Chores = lst; }, PairsHttpService.GetChores())
            ,LoadList(lst => { Autodioikiseis = lst; }, PairsHttpService.GetAutodioikiseis())
            ,LoadList(lst => { EidiTaftotitas = lst; }, PairsHttpService.GetEidiTaftotitas())
            ,LoadList(lst => { Doys = lst; }, PairsHttpService.GetDoys())
            ,LoadList(lst => { AitiologiesApoxorisis = lst; }, PairsHttpService.GetAitiologiesApoxorisis())
            ,LoadList(lst => { Fyla = lst; }, PairsHttpService.GetEnumPairs("Fylo"))
            ,LoadList(lst => { KatastaseisErgazomenou = lst; }, PairsHttpService.GetEnumPairs("KatastasiErgazomenou"))
            ,LoadList(lst => { TropoiLeitourgiasYpologismou = lst; }, PairsHttpService.GetEnumPairs("TroposLeitourgiasYpologismou"))

        });
    }

    /// <summary>
    /// Awaits the given request and passes the list to the setter; it exists so the requests in
    /// _LoadPairs can be awaited together with Task.WhenAll.
    /// </summary>
    async Task LoadList<TListType>(Action<List<TListType>> onloaded, Task<List<TListType>> loadMethod)
    {
        onloaded(await loadMethod);
    }

    #endregion

    /// <summary>
    /// An invalid form stops the save and shows all messages in one toast, one per line. In edit
    /// mode the returned record replaces Model and the child lists are marked for
    /// re-initialization. In create mode the page moves to the new id and runs initialization
    /// again. Both paths then refresh the contract view data, check the dates, recalculate and
    /// reload the PYM grid.
    /// </summary>
    public async Task OnSaveClicked()
    {
        if (!_editContext.Validate())
        {
            var validationMessages = _editContext.GetValidationMessages();
            _toaster.Error("H φόρμα του Εργαζομένου δεν είναι Έγκυρη: " + Environment.NewLine + $@"
                                {string.Join("," + Environment.NewLine, validationMessages)}");
            return;
        }
        IsErgazomenosLoading = true;
        if (ErgazomenosId.HasValue)
        {
            var rslt = await ErgazomenosHttpService.UpdateErgazomenoProsopikouDetail(Model!);
            if (rslt != null)
            {
                // A null result keeps the edited Model and its EditContext, so what the user
                // entered stays on screen.
                Model = rslt;
                _editContext = new EditContext(Model);
                _editContext.OnFieldChanged += ValidateModel;
            }
            if (TeknaErgazomenouListComponent != null) TeknaErgazomenouListComponent.IsVMInitialized = false;
            if (SizigoiErgazomenouListComponent != null) SizigoiErgazomenouListComponent.IsVMInitialized = false;
            if (AllaErgazomenouListComponent != null) AllaErgazomenouListComponent.IsVMInitialized = false;
            if (ProypiresiesStateService != null)
            {
                // The start date follows YpologismosMeImerominiaDiorismou, and a missing date
                // falls back to the current time before the prior-service totals are recalculated.
                ProypiresiesStateService.ImerominiaDiorismouAnalipsis = Model.YpologismosMeImerominiaDiorismou ? Model.ImerominiaDiorismou ?? DateTime.Now : Model.ImerominiaAnalipsisKathikontwn ?? DateTime.Now;
                ProypiresiesStateService.ImerominiaYpologismou = Model.ImerominiaYpologismou;
                ProypiresiesStateService.OnImerominiaYpologismouChanged();
            }
        }
        else
        {
            var rslt = await ErgazomenosHttpService.CreateErgazomenoProsopikouDetail(Model!);
            // A failed create clears the loader and stays on the create page with the entered
            // data.
            if (rslt == null) { IsErgazomenosLoading = false; return; }
            NavManager.NavigateTo($"/Ergazomenos/{rslt.Id}");
            // Initialization is run again by hand after the navigation so that the contract,
            // prior-service and document state gets built for the new record.
            await OnInitializedAsync();
        }
        fillSymvasiStateService();
        CheckImerominiesErgazomenou();
        await OnYpologismosChanged();
        if (YpiresiaskesMetavolesList != null)
        {
            YpiresiaskesMetavolesList.ReloadGridData();
        }
        IsErgazomenosLoading = false;
    }

    /// <summary>
    /// Used as OnEntityStateChanged by the member, knowledge and family lists; it only re-renders
    /// so the page shows the changes they made to Model.
    /// </summary>
    public void OnErgazomenosDtoStateChanged(bool rslt)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Handles document changes from every child. The new list replaces the shared one and is
    /// passed to the contract service before the re-render.
    /// </summary>
    public void OnEggrafaErgazomenouChanged(List<ErgazomenosEggrafoListDto> eggrafa)
    {
        EggrafaErgazomenouList = eggrafa;
        SymvaseisStateService.Eggrafa = EggrafaErgazomenouList;
        StateHasChanged();
    }
    /// <summary>
    /// Event-shaped overload that fillSymvasiStateService attaches to the contract service; it
    /// forwards to the single-argument version.
    /// </summary>
    public void OnEggrafaErgazomenouChanged(object sender, List<ErgazomenosEggrafoListDto> eggrafa)
    {
        OnEggrafaErgazomenouChanged(eggrafa);
    }

    /// <summary>
    /// Raised by the contract service. The calculation runs first and the record is reloaded after
    /// it, which also replaces Model and the EditContext.
    /// </summary>
    public async void OnSymvaseisChanged(object? sender, bool shouldCloseModal)
    {
        await OnYpologismosChanged();
        await _LoadErgazomenosDetail();
    }

    /// <summary>
    /// The prior-service totals passed in are not stored here; the call only re-renders the page.
    /// </summary>
    public void OnProipiresiesChanged(FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.SynolaProipiresionDto stoicheiaYpologismouDto)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Shared entry point for every change that affects the calculation: the date pickers, the
    /// decision lists, the Ypologismos component and saves. It clamps the date, updates prior
    /// service and, when its conditions hold, fetches a new result.
    /// </summary>
    public async Task OnYpologismosChanged()
    {
        CheckImerominiesErgazomenou();
        if (ProypiresiesStateService != null)
        {
            // The date is read after CheckImerominiesErgazomenou may have clamped it, so the
            // prior-service totals and the calculation use the same date.
            ProypiresiesStateService.ImerominiaYpologismou = Model!.ImerominiaYpologismou;
            ProypiresiesStateService.OnImerominiaYpologismouChanged();
        }
        // A request is made only for a saved employee, when the mode is not AFixedValue and the
        // date chosen by YpologismosMeImerominiaDiorismou is present. Example:
        // YpologismosMeImerominiaDiorismou true with ImerominiaDiorismou null sends no request and
        // keeps the previous result.
        if (Model != null && ErgazomenosId.HasValue
         && (Model.TroposLeitourgiasYpologismou != TroposLeitourgiasYpologismou.StahtheroMk
          && (Model.YpologismosMeImerominiaDiorismou == true && Model.ImerominiaDiorismou != null
             || Model.YpologismosMeImerominiaDiorismou == false && Model.ImerominiaAnalipsisKathikontwn != null)))
        {
            IsYpologismosLoading = true;
            StateHasChanged();
            var req = new YpologismosRequestDto
            {
                ErgazomenosId = ErgazomenosId!.Value,
                ImerominiaYpologismou = Model.ImerominiaYpologismou
            };
            var ypologismosByErgazomenosId = await YpologismosHttpService.GetStoicheiaYpologismouByErgazomenosId(req);
            if(ypologismosByErgazomenosId != null)
            {
                YpologismosProsopikouErgazomenos = ypologismosByErgazomenosId;
                // The mode returned by the server overwrites the one on Model, so the combo box
                // shows the mode the calculation actually used.
                Model.TroposLeitourgiasYpologismou = YpologismosProsopikouErgazomenos.TroposLeitourgiasYpologismou;
            }
            else
            {
                // A null response clears the result, which hides the Ypologismos component and the
                // special position field and widens the columns back to col-4.
                YpologismosProsopikouErgazomenos = null;
            }
        }
        // Cleared also when no request was sent, so the loader never stays on after a skipped
        // calculation.
        IsYpologismosLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Only narrows the range when all of these hold: Model exists, there is a latest active
    /// contract, the start date chosen by the flag is set, and the contract end date is earlier
    /// than now. Example: a contract that ended ten days ago with today as calculation date moves
    /// the date back to the end date and sets the maximum to it. A contract ending next month
    /// leaves both the date and the range as they were.
    /// </summary>
    private void CheckImerominiesErgazomenou()
    {
        // Reset first so an earlier clamp does not carry over when the contract or dates have
        // changed since the last call.
        MinImerominiaYpologismou = DateTime.MinValue;
        MaxImerominiaYpologismou = DateTime.MaxValue;
        if (Model is not null)
        {
            if (SymvaseisStateService?.TeleutaiaEnergiSymvasi is not null)
            {
                DateTime? ImerominiaPanw = null;
                if (Model.ImerominiaDiorismou is not null && Model.YpologismosMeImerominiaDiorismou)
                {
                    ImerominiaPanw = Model.ImerominiaDiorismou.Value;
                }
                else if (Model.ImerominiaAnalipsisKathikontwn is not null && !Model.YpologismosMeImerominiaDiorismou)
                {
                    ImerominiaPanw = Model.ImerominiaAnalipsisKathikontwn.Value;
                }

                if (ImerominiaPanw is not null)
                {
                    // If the symvasi has expired, the ekthesi of the employee has to be up until the expiration date. This is done by setting the max imerominia of the employees ekthesi.
                    if (SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos.HasValue)
                    {
                        if(SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos.Value < DateTime.Now)
                       {
                            if(Model.ImerominiaYpologismou > SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos.Value)
                            {
                                Model.ImerominiaYpologismou = SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos.Value;
                            }
                            MaxImerominiaYpologismou = SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos.Value;                            
                       }                       
                    }
                }
            }
        }
        IsImerominiesErgazomenouMatch = true;
    }

    /// <summary>
    /// Setting the update type opens the update modal, which reads its value through IsOpen; the
    /// other update button works the same way with its own type.
    /// </summary>
    private void OnEnimerosiApoErganiClicked()
    {
        TyposEnimerosis = TyposEnimerosisKartelasErgazomenou.ApoErgani;
    }

    private void OnEnimerosiApoGovHubClicked()
    {
        TyposEnimerosis = TyposEnimerosisKartelasErgazomenou.ApoGovHub;
    }

    /// <summary>
    /// Ending is offered when the latest active contract has no end date, or an end date of today
    /// or later, compared by date only. An end date of yesterday, or no contract at all, shows the
    /// info message instead. This dereferences SymvaseisStateService without a null check.
    /// </summary>
    private void OnLiksiSimvasis()
    {
        if (SymvaseisStateService.TeleutaiaEnergiSymvasi is not null && (
            SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos == null
            || (SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos != null
                && SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos!.Value.Date >= DateTime.Now.Date))
        )
        {
            TitleModalLixisSimvasis = "Ενέργειες λήξης σύμβασης";
            IsLiksiSimvasis = true;
            IsLiksiModalOpen = true;
        }
        else 
            _toaster.Info("Δεν έχετε ενεργή σύμβαση για να τη λήξετε. Η τελευταία σύμβαση έχει συμπληρωμένο το 'Εως'.");
    }

    /// <summary>
    /// Opens the same modal in extension mode with no check on the contract, unlike
    /// OnLiksiSimvasis.
    /// </summary>
    private void OnParatasiSimvasis()
    {
        TitleModalLixisSimvasis = "Ενέργειες παράτασης σύμβασης";
        IsLiksiSimvasis = false;
        IsLiksiModalOpen = true;
    }

    /// <summary>
    /// Requests one zip of all documents for this employee only; nothing happens in create mode.
    /// </summary>
    private async Task OnDownLoadAllFilesClicked()
    {
        if (ErgazomenosId.HasValue)
        {
            var req = new LipsiEggrafonRequestDto { ErgazomenoiIds = new List<int> { ErgazomenosId.Value } };
            await ErgazomenoiEggrafaHttpService.DownloadZipEggrafaErgazomenon(req);
        }
    }

    /// <summary>
    /// After a successful update from the modal, clearing the type closes the modal and the record
    /// is reloaded so the new field values are shown.
    /// </summary>
    private async Task OnErgazomenosSavedClicked(bool saved)
    {
        if (saved)
        {
            TyposEnimerosis = null;
            await _LoadErgazomenosDetail();
        }
    }
    /// <summary>
    /// Reads the query string after loading. Tab=Eggrafa selects index 11, the documents tab, which
    /// is the twelfth tab in the strip. A non-zero EggrafoId is passed on as the preselected
    /// document; zero counts as absent.
    /// </summary>
    public void checkIfPreselectedEggrafo()
    {
        NavManager.TryGetQueryString("Tab", out string tab);
        NavManager.TryGetQueryString("EggrafoId", out int eggrafoId);
        if (tab == "Eggrafa")
        {
            ErgazomenosActiveTab = 11;
        }
        if (eggrafoId != default)
        {
            ErgazomenosPreselectedEggrafoId = eggrafoId;
        }
    }

    /// <summary>
    /// Copies Model and its three date fields into the contract view data when both exist, then
    /// shares the document list. Handlers are removed before they are added, so repeated calls from
    /// loading and saving leave exactly one subscription of each.
    /// </summary>
    private void fillSymvasiStateService()
    {
        if (SymvaseisStateService.ViewData is not null && Model is not null)
        {
            SymvaseisStateService.ViewData.ErgazomenosDetailDto = Model;
            SymvaseisStateService.ViewData.ImerominiaDiorismou = Model.ImerominiaDiorismou;
            SymvaseisStateService.ViewData.ImerominiaAnalipsisKathikontwn = Model.ImerominiaAnalipsisKathikontwn;
            SymvaseisStateService.ViewData.YpologismosMeImerominiaDiorismou = Model.YpologismosMeImerominiaDiorismou;
        }
        SymvaseisStateService.Eggrafa = EggrafaErgazomenouList;
        SymvaseisStateService.OnEggrafaErgazomenouChange -= OnEggrafaErgazomenouChanged;
        SymvaseisStateService.OnEggrafaErgazomenouChange += OnEggrafaErgazomenouChanged;
        SymvaseisStateService.OnSymvaseisChange -= OnSymvaseisChanged;
        SymvaseisStateService.OnSymvaseisChange += OnSymvaseisChanged;
    }

    private void NavigateBack()
    {
        NavManager.NavigateTo("/ergazomenoi");
    }

    /// <summary>
    /// Detaches the handlers from the current EditContext and the contract service so that neither
    /// one keeps this page alive after it leaves.
    /// </summary>
    public void Dispose()
    {
        if (_editContext != null)
        {
            _editContext.OnFieldChanged -= ValidateModel;
        }
        if (SymvaseisStateService != null)
        {
            SymvaseisStateService.OnEggrafaErgazomenouChange -= OnEggrafaErgazomenouChanged;
            SymvaseisStateService.OnSymvaseisChange -= OnSymvaseisChanged;
        }
    }

    /// <summary>
    /// Render tree written by hand. Sequence numbers are fixed constants that Blazor uses to match
    /// frames between renders, so a changed number makes it rebuild that element instead of
    /// updating it. The local helpers below reuse their numbers on each call, the same way a loop
    /// body does.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Created once per render and handed to many children, so every child sends document
        // changes to the same handler.
        var onEggrafaChanged = EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, OnEggrafaErgazomenouChanged);
        var onEntityStateChanged = EventCallback.Factory.Create<bool>(this, OnErgazomenosDtoStateChanged);

        // Template passed to each placement list. For each placement it renders an upload button
        // scoped to that placement's id and domain type, together with the shared document list.
        RenderFragment<TopothetisiDto> eggrafaTopothetisis = topothetisi => upload =>
        {
            upload.OpenComponent<UploadEggrafa>(164);
            upload.AddAttribute(165, "Class", "form-group d-flex flex-column");
            upload.AddAttribute(166, "ViewOption", EggrafaViewOptions.MonoKoumpi);
            upload.AddAttribute(167, "ErgazomenosId", ErgazomenosId!.Value);
            upload.AddAttribute(168, "DmsDomainTypeId", (int?)topothetisi.Id);
            upload.AddAttribute(169, "DmsDomainTypeName", "Topothetisi");
            upload.AddAttribute(170, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.Topothetisi.Name);
            upload.AddAttribute(171, "Eggrafa", EggrafaErgazomenouList);
            upload.AddAttribute(172, "TitlosModal", "Έγγραφα Τοποθέτησης");
            upload.AddAttribute(173, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
            upload.AddAttribute(174, "OnEggrafaErgazomenouChange", onEggrafaChanged);
            upload.CloseComponent();
        };

        // Renders one placement list for the employee; it is called twice, once for each view
        // mode, with the same template for documents.
        void RenderTopothetiseis(RenderTreeBuilder b, ProsopikoViewMode viewMode)
        {
            b.OpenComponent<TopothetiseisList>(159);
            b.AddAttribute(160, "TopothetisiMode", TopothetisiMode.Ergazomenos);
            b.AddAttribute(161, "ProsopikoViewMode", (ProsopikoViewMode?)viewMode);
            b.AddAttribute(162, "ErgazomenosId", (int?)Model!.Id);
            b.AddAttribute(163, "Eggrafa", eggrafaTopothetisis);
            b.CloseComponent();
        }

        // Renders one family-member list filtered by kind from Model.Meloi and stores the
        // component reference through the given capture, which OnSaveClicked later uses.
        void RenderMeloi(RenderTreeBuilder b, EidosMelous eidosMelous, Action<object> capture)
        {
            b.OpenComponent<MeloiErgazomenouList>(261);
            b.AddAttribute(262, "ErgazomenosId", (int?)Model!.Id);
            b.AddAttribute(263, "EidosMelous", eidosMelous);
            b.AddAttribute(264, "InitialList", Model.Meloi);
            b.AddAttribute(265, "EidiTaftotitas", EidiTaftotitas);
            b.AddAttribute(266, "Fyla", Fyla);
            b.AddAttribute(267, "Chores", Chores);
            b.AddAttribute(268, "OnEntityStateChanged", onEntityStateChanged);
            b.AddAttribute(269, "Eggrafa", EggrafaErgazomenouList);
            b.AddAttribute(270, "OnEggrafaErgazomenouChange", onEggrafaChanged);
            b.AddComponentReferenceCapture(271, capture);
            b.CloseComponent();
        }

        // Shared shape for the four knowledge lists; only the component type and the initial list
        // taken from Model differ.
        void RenderGnwseis<TComponent>(RenderTreeBuilder b, object? initialList) where TComponent : Microsoft.AspNetCore.Components.IComponent
        {
            b.OpenComponent<TComponent>(300);
            b.AddAttribute(301, "ErgazomenosId", (int?)Model!.Id);
            b.AddAttribute(302, "InitialList", initialList);
            b.AddAttribute(303, "OnEntityStateChanged", onEntityStateChanged);
            b.AddAttribute(304, "Eggrafa", EggrafaErgazomenouList);
            b.AddAttribute(305, "OnEggrafaErgazomenouChange", onEggrafaChanged);
            b.CloseComponent();
        }

        void RenderEggrafaList<TComponent>(RenderTreeBuilder b) where TComponent : Microsoft.AspNetCore.Components.IComponent
        {
            b.OpenComponent<TComponent>(331);
            b.AddAttribute(332, "ErgazomenosId", Model!.Id);
            b.AddAttribute(333, "Eggrafa", EggrafaErgazomenouList);
            b.AddAttribute(334, "OnEggrafaErgazomenouChange", onEggrafaChanged);
            b.CloseComponent();
        }

        void RenderTab(RenderTreeBuilder b, string title, RenderFragment content)
        {
            b.OpenComponent<TabStripTab>(80);
            b.AddAttribute(81, "Title", title);
            b.AddAttribute(82, "ChildContent", content);
            b.CloseComponent();
        }

        // With no Model yet, during the first load, the page title shows the create text even in
        // edit mode.
        if (Model != null)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, Model.Eponimo);
                title.AddContent(3, " ");
                title.AddContent(4, Model.Onoma);
            }));
            builder.CloseComponent();
        }
        else
        {
            builder.OpenComponent<PageTitle>(5);
            builder.AddAttribute(6, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(7, "Δημιουργία Εργαζομένου")));
            builder.CloseComponent();
        }

        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card");
        builder.OpenElement(10, "div");
        // The header background colour comes from the employee status and is worked out again on
        // every render.
        builder.AddAttribute(11, "class", "card-header d-flex align-items-center py-1 " + OrganogrammaUIUtils.KatastasiErgazomenouToBgColor(Model?.Katastasi));
        builder.OpenComponent<EgLoader>(12);
        builder.AddAttribute(13, "IsLoading", IsErgazomenosLoading);
        builder.CloseComponent();
        builder.OpenElement(15, "button");
        builder.AddAttribute(16, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(17, "type", "button");
        builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateBack));
        builder.AddMarkupContent(19, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.OpenElement(21, "h4");
        builder.AddAttribute(22, "class", "card-title mr-auto my-auto");
        // Create mode shows only a label. Edit mode shows the name from Model, which can be empty
        // while loading.
        if (!ErgazomenosId.HasValue)
        {
            builder.AddMarkupContent(23, "<i class=\"ft-home mr-1\"></i> ");
            builder.AddMarkupContent(24, "<span>Δημιουργία</span>");
        }
        else
        {
            builder.OpenElement(25, "span");
            builder.AddMarkupContent(26, "Επεξεργασία: ");
            builder.AddContent(27, Model?.Eponimo);
            builder.AddContent(28, " ");
            builder.AddContent(29, Model?.Onoma);
            builder.CloseElement();
        }
        builder.CloseElement();
        // A null id also passes this test, so the wrapper is emitted in create mode too, while the
        // preview link, role buttons and actions inside still need an id.
        if (ErgazomenosId != 0)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "d-flex align-items-center");
            if (ErgazomenosId.HasValue)
            {
                builder.OpenComponent<NavLink>(32);
                builder.AddAttribute(33, "class", "ml-auto mb-0 btn btn-outline-info");
                builder.AddAttribute(34, "href", $"/Ergazomenos/Preview/{ErgazomenosId}");
                builder.AddAttribute(35, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(36, "<i class=\"fas fa-eye\"></i>")));
                builder.CloseComponent();
            }
            builder.CloseElement();
            if (ErgazomenosId.HasValue && AppStateSrv != null && AppStateSrv.User != null)
            {
                // Only these two roles see the link to the same employee in the path that starts
                // with /m.
                if (AppStateSrv.User.Role == AppRole.Admin || AppStateSrv.User.Role == AppRole.YpallilosGrafeiouMisthodosias)
                {
                    builder.OpenElement(37, "a");
                    builder.AddAttribute(38, "class", "btn btn-primary btn-sm m-0 ml-1");
                    builder.AddAttribute(39, "href", $"/m/Ergazomenos/{ErgazomenosId}");
                    builder.AddMarkupContent(40, "Προβολή Καρτέλας Υπαλλήλου στην Μισθοδοσία");
                    builder.CloseElement();
                }
            }
            // The actions menu and the report list are shown only for a saved employee and a user
            // that IsAdminOrYpallilosGrafeiouProsopikou accepts.
            if (ErgazomenosId.HasValue && AppStateSrv != null && AppStateSrv.User != null
                && FenraRo.AnthropinoDynamiko.Abstractions.AppUserExtensions.IsAdminOrYpallilosGrafeiouProsopikou(AppStateSrv.User))
            {
                builder.OpenComponent<TelerikSplitButton>(41);
                builder.AddAttribute(42, "Class", "btn-sm mx-2");
                builder.AddAttribute(43, "SplitButtonContent", (RenderFragment)(content => content.AddMarkupContent(44, "ΕΝΕΡΓΕΙΕΣ")));
                builder.AddAttribute(45, "SplitButtonItems", (RenderFragment)(items =>
                {
                    items.OpenComponent<SplitButtonItem>(46);
                    items.AddAttribute(47, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEnimerosiApoGovHubClicked));
                    items.AddAttribute(48, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(49, "Ενημέρωση Καρτέλας απο GovHub")));
                    items.CloseComponent();
                    items.OpenComponent<SplitButtonItem>(51);
                    items.AddAttribute(52, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEnimerosiApoErganiClicked));
                    items.AddAttribute(53, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(54, "Ενημέρωση Καρτέλας απο Εργάνη")));
                    items.CloseComponent();
                    items.OpenComponent<SplitButtonItem>(56);
                    items.AddAttribute(57, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDownLoadAllFilesClicked));
                    items.AddAttribute(58, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(59, "Λήψη Όλων των Εγγράφων της Καρτέλας")));
                    items.CloseComponent();
                    items.OpenComponent<SplitButtonItem>(61);
                    items.AddAttribute(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLiksiSimvasis));
                    items.AddAttribute(63, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(64, " Λήξη σύμβασης")));
                    items.CloseComponent();
                    items.OpenComponent<SplitButtonItem>(66);
                    items.AddAttribute(67, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnParatasiSimvasis));
                    items.AddAttribute(68, "ChildContent", (RenderFragment)(item => item.AddMarkupContent(69, " Παράταση σύμβασης")));
                    items.CloseComponent();
                }));
                builder.CloseComponent();
                builder.OpenComponent<ReportsHandler<ErgazomenosDetailBasicFormRequest>>(70);
                builder.AddAttribute(71, "ReportItems", Reports);
                builder.CloseComponent();
            }
        }
        builder.CloseElement();

        // The form waits for _editContext, which exists only after the record has loaded. Its
        // FluentValidator feeds the validation used by ValidateModel and OnSaveClicked.
        if (_editContext != null)
        {
            builder.OpenComponent<EditForm>(72);
            builder.AddAttribute(73, "EditContext", _editContext);
            builder.AddAttribute(74, "ChildContent", (RenderFragment<EditContext>)(context => form =>
            {
                form.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators.ErgazomenosProsopikoValidator>>(75);
                form.CloseComponent();
                if (Model != null)
                {
                    form.OpenComponent<TelerikTabStrip>(76);
                    form.AddAttribute(77, "ActiveTabIndex", ErgazomenosActiveTab);
                    // Writes the selected index back so that the second card, the save button and
                    // the query-string preselection all follow the tab the user picked.
                    form.AddAttribute(78, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => ErgazomenosActiveTab = value));
                    form.AddAttribute(79, "ChildContent", (RenderFragment)(tabs =>
                    {
                        RenderTab(tabs, "Γενικά", tab =>
                        {
                            if (!IsImerominiesErgazomenouMatch)
                            {
                                tab.AddMarkupContent(83, "<div class=\"alert alert-danger\" role=\"alert\"><p>Η ημερομηνία Διορισμού/Ανάληψης Καθηκόντων δεν συμβαδίζει με την ημερομηνία της Ενεργής Σύμβασης.</p></div>");
                            }
                            tab.OpenComponent<ErgazomenosVasikaPedia>(84);
                            tab.AddAttribute(85, "Model", Model);
                            tab.AddAttribute(86, "Fyla", Fyla);
                            tab.AddAttribute(87, "KatastaseisErgazomenou", KatastaseisErgazomenou);
                            tab.AddAttribute(88, "EidiTaftotitas", EidiTaftotitas);
                            tab.AddAttribute(89, "AitiologiesApoxorisis", AitiologiesApoxorisis);
                            tab.AddAttribute(90, "TropoiLeitourgiasYpologismou", TropoiLeitourgiasYpologismou);
                            tab.AddAttribute(91, "HrApp", HrApp.Prosopiko);
                            tab.AddAttribute(92, "Doys", Doys);
                            tab.AddAttribute(93, "Eggrafa", EggrafaErgazomenouList);
                            tab.AddAttribute(94, "FormEditContext", _editContext);
                            tab.AddAttribute(95, "AppStateService", AppStateSrv);
                            tab.AddAttribute(96, "OnEggrafaErgazomenouChanged", onEggrafaChanged);
                            tab.CloseComponent();
                        });

                        RenderTab(tabs, "Επικοινωνία", tab =>
                        {
                            tab.OpenComponent<ErgazomenosEpikoinonia>(101);
                            tab.AddAttribute(102, "Model", Model);
                            tab.AddAttribute(103, "Chores", Chores);
                            tab.AddAttribute(104, "Autodioikiseis", Autodioikiseis);
                            tab.CloseComponent();
                        });

                        // Changes to SistimataAntlisisPym are written straight to Model and are
                        // stored only by the next save.
                        RenderTab(tabs, "ΠΥΜ", tab =>
                        {
                            tab.OpenComponent<YpiresiakesMetavolesList>(109);
                            tab.AddAttribute(110, "ErgazomenosId", Model.Id);
                            tab.AddAttribute(111, "Eggrafa", EggrafaErgazomenouList);
                            tab.AddAttribute(112, "OnEggrafaErgazomenouChange", onEggrafaChanged);
                            tab.AddAttribute(113, "SistimataAntlisisPym", Model.SistimataAntlisisPym);
                            tab.AddAttribute(114, "SistimataAntlisisPymChanged", EventCallback.Factory.Create<SistimataAntlisisPym>(this, value => Model.SistimataAntlisisPym = value));
                            tab.AddComponentReferenceCapture(115, value => YpiresiaskesMetavolesList = (YpiresiakesMetavolesList)value);
                            tab.CloseComponent();
                        });

                        // Stays disabled while contracts load. In create mode there is no contract
                        // service, so the tab content is empty.
                        tabs.OpenComponent<TabStripTab>(117);
                        tabs.AddAttribute(118, "Disabled", IsSymvaseisLoading);
                        tabs.AddAttribute(119, "HeaderTemplate", (RenderFragment)(header =>
                        {
                            header.AddMarkupContent(120, "Συμβάσεις");
                            if (IsSymvaseisLoading)
                            {
                                header.AddMarkupContent(121, "<i class=\"fas fa-spinner fa-spin text-warning ml-1\"></i>");
                            }
                        }));
                        tabs.AddAttribute(122, "Content", (RenderFragment)(tab =>
                        {
                            if (SymvaseisStateService != null)
                            {
                                tab.OpenElement(123, "section");
                                tab.AddAttribute(124, "class", "ergazomenos-detail-section symvaseis-section mb-3");
                                tab.OpenComponent<SymvasiList>(125);
                                tab.AddAttribute(126, "HeaderTitle", "Συμβάσεις Εργαζομένου: " + Model.Eponimo + " " + Model.Onoma);
                                tab.AddAttribute(127, "SymvaseisStateService", SymvaseisStateService);
                                tab.AddAttribute(128, "ProypiresiesStateService", ProypiresiesStateService);
                                tab.CloseComponent();
                                tab.CloseElement();
                                tab.OpenElement(129, "section");
                                tab.AddAttribute(130, "class", "ergazomenos-detail-section archeia-ergani-section mb-3");
                                tab.OpenComponent<ArcheiaErganiList>(131);
                                tab.AddAttribute(132, "ErgazomenosId", (int?)Model.Id);
                                tab.CloseComponent();
                                tab.CloseElement();
                            }
                        }));
                        tabs.CloseComponent();

                        // Disabled until both contracts and prior service have loaded, because the
                        // prior-service service depends on the latest contract.
                        tabs.OpenComponent<TabStripTab>(134);
                        tabs.AddAttribute(135, "Disabled", IsSymvaseisLoading || IsProypiresiesLoading);
                        tabs.AddAttribute(136, "HeaderTemplate", (RenderFragment)(header =>
                        {
                            header.AddMarkupContent(137, "Προϋπηρεσίες");
                            if (IsSymvaseisLoading || IsProypiresiesLoading)
                            {
                                header.AddMarkupContent(138, "<i class=\"fas fa-spinner fa-spin text-warning ml-1\"></i>");
                            }
                        }));
                        tabs.AddAttribute(139, "Content", (RenderFragment)(tab =>
                        {
                            tab.OpenElement(140, "div");
                            tab.AddAttribute(141, "class", "col-6 row mb-4");
                            tab.AddMarkupContent(142, "<h5 class=\"card-title py-1 my-auto m-1\">Ημερομηνία Υπολογισμού</h5>");
                            // ValueChanged writes the picked date into Model first; OnChange then
                            // runs the calculation, which may clamp that date to the end of an
                            // expired contract.
                            tab.OpenComponent<TelerikDatePicker<DateTime>>(143);
                            tab.AddAttribute(144, "Class", "form-control");
                            tab.AddAttribute(145, "OnChange", EventCallback.Factory.Create<object>(this, OnYpologismosChanged));
                            tab.AddAttribute(146, "Value", Model.ImerominiaYpologismou);
                            tab.AddAttribute(147, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaYpologismou = value));
                            tab.AddAttribute(148, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaYpologismou));
                            tab.CloseComponent();
                            tab.CloseElement();
                            tab.OpenComponent<ProipiresiesList>(150);
                            tab.AddAttribute(151, "Eggrafa", EggrafaErgazomenouList);
                            tab.AddAttribute(152, "ProypiresiesStateService", ProypiresiesStateService);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();

                        RenderTab(tabs, "Τοποθετήσεις / Ωράρια", tab =>
                        {
                            tab.OpenElement(157, "div");
                            tab.AddAttribute(158, "class", "my-1");
                            RenderTopothetiseis(tab, ProsopikoViewMode.Topothetiseis);
                            RenderTopothetiseis(tab, ProsopikoViewMode.Apospaseis);
                            if (TopoThetisisEfthnis != null)
                            {
                                tab.OpenElement(192, "div");
                                tab.AddAttribute(193, "class", "d-flex justify-content-between mt-1");
                                foreach (var thesiEfthinis in TopoThetisisEfthnis)
                                {
                                    // The years part is empty for zero or less and the months and
                                    // days parts are empty for zero. Each part uses a plural word
                                    // above 1 and a singular word at exactly 1. Example: 2 years,
                                    // 1 month and 0 days gives the plural years word, the singular
                                    // month word and no days part, each followed by a space.
                                    string eti = thesiEfthinis.SumOfYears <= 0 ? "" : thesiEfthinis.SumOfYears.ToString() + (thesiEfthinis.SumOfYears > 1 ? " χρόνια " : " χρόνo ");
                                    string mines = thesiEfthinis.SumOfMonths > 0 ? thesiEfthinis.SumOfMonths.ToString() + (thesiEfthinis.SumOfMonths > 1 ? " μήνες " : " μήνα ") : "";
                                    string meres = thesiEfthinis.SumOfDays > 0 ? thesiEfthinis.SumOfDays.ToString() + (thesiEfthinis.SumOfDays > 1 ? " μέρες " : " μέρα ") : "";
                                    string diastima = eti + mines + meres;
                                    tab.OpenElement(194, "div");
                                    tab.AddAttribute(195, "class", "alert alert-info mb-2");
                                    tab.OpenElement(196, "p");
                                    tab.AddAttribute(197, "class", "mb-1");
                                    tab.AddMarkupContent(198, "Άθροισμα διαστημάτων σε θέσεις ευθύνης ");
                                    tab.AddContent(199, thesiEfthinis.IsForDieuthinsi ? "διεύθυνσης" : "τμήματος");
                                    tab.AddContent(200, ": ");
                                    tab.AddContent(201, diastima);
                                    tab.CloseElement();
                                    tab.CloseElement();
                                }
                                tab.CloseElement();
                            }
                            tab.CloseElement();

                            tab.OpenElement(203, "div");
                            tab.AddAttribute(204, "class", "my-1");
                            tab.OpenElement(205, "div");
                            tab.AddAttribute(206, "class", "card my-0");
                            tab.AddMarkupContent(207, "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-map-marker-alt mr-1\"></i> Αναπληρώσεις</h4></div>");
                            tab.OpenElement(208, "div");
                            tab.AddAttribute(209, "class", "card-body border");
                            tab.OpenComponent<ErgazomenosAnapliroseisList>(210);
                            tab.AddAttribute(211, "ErgazomenosId", Model.Id);
                            tab.CloseComponent();
                            tab.CloseElement();
                            tab.CloseElement();
                            tab.CloseElement();

                            tab.OpenElement(213, "div");
                            tab.AddAttribute(214, "class", "my-1");
                            tab.OpenComponent<ErgazomenosOrariaList>(215);
                            tab.AddAttribute(216, "ErgazomenosId", Model.Id);
                            tab.CloseComponent();
                            tab.CloseElement();

                            tab.OpenElement(218, "div");
                            tab.AddAttribute(219, "class", "my-1");
                            tab.OpenComponent<KartesOrometrisisList>(220);
                            tab.AddAttribute(221, "ErgazomenosId", Model.Id);
                            tab.CloseComponent();
                            tab.CloseElement();

                            tab.OpenElement(223, "div");
                            tab.AddAttribute(224, "class", "my-1");
                            tab.OpenComponent<TileErgasiaList>(225);
                            tab.AddAttribute(226, "ErgazomenosId", (int?)Model.Id);
                            tab.CloseComponent();
                            tab.CloseElement();
                        });

                        RenderTab(tabs, "Άδειες", tab =>
                        {
                            tab.OpenComponent<ErgazomenosOriaAdeion>(231);
                            tab.AddAttribute(232, "ErgazomenosId", (int?)Model.Id);
                            tab.CloseComponent();
                            // The filters appear only after the captured AdeiologioList has a
                            // SubsetRequest. The first render has only the placeholder instance,
                            // and the OnComponentInitialized re-render then shows them.
                            if (AdeiologioList != null && AdeiologioList.SubsetRequest != null)
                            {
                                tab.OpenComponent<AdeiologioFilters>(233);
                                tab.AddAttribute(234, "ErgazomenosId", (int?)Model.Id);
                                // Both filter callbacks forward to the list's OnFiltersChanged; a
                                // single filter is wrapped in an array of one.
                                tab.AddAttribute(235, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, async propertyFilter => await AdeiologioList.OnFiltersChanged(new[] { propertyFilter })));
                                tab.AddAttribute(236, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, async propertyFilters => await AdeiologioList.OnFiltersChanged(propertyFilters)));
                                tab.AddAttribute(237, "SubsetRequest", AdeiologioList.SubsetRequest);
                                tab.CloseComponent();
                            }
                            tab.OpenComponent<AdeiologioList>(238);
                            tab.AddAttribute(239, "ErgazomenosId", (int?)Model.Id);
                            tab.AddAttribute(240, "OnComponentInitialized", EventCallback.Factory.Create<object>(this, StateHasChanged));
                            tab.AddComponentReferenceCapture(241, value => AdeiologioList = (AdeiologioList)value);
                            tab.CloseComponent();
                        });

                        RenderTab(tabs, "Οικογένεια", tab =>
                        {
                            tab.OpenComponent<OikogeneiakesKatastaseisList>(246);
                            tab.AddAttribute(247, "ErgazomenosId", (int?)Model.Id);
                            tab.AddAttribute(248, "InitialList", Model.OikogeneiakesKatastaseis);
                            tab.AddAttribute(249, "OnEntityStateChanged", onEntityStateChanged);
                            tab.CloseComponent();
                            // Personal documents are shown only for a saved employee, and only the
                            // documents whose domain type matches that kind are passed.
                            if (Model.Id > 0)
                            {
                                var prosopikaEggrafa = ProsopikoDmsDomainTypes.ProsopikaEggrafaErgazomenou.Name;
                                tab.OpenElement(250, "section");
                                tab.AddAttribute(251, "class", "ergazomenos-detail-section oikogeneia-section mb-3");
                                tab.OpenComponent<EggrafaWithTypeList>(252);
                                tab.AddAttribute(253, "HeaderTitle", "Προσωπικά Έγγραφα");
                                tab.AddAttribute(254, "ErgazomenosId", Model.Id);
                                tab.AddAttribute(255, "DmsDomainTypeId", (int?)Model.Id);
                                tab.AddAttribute(256, "DmsDomainTypeName", prosopikaEggrafa);
                                tab.AddAttribute(257, "DmsDomainTypeNameFilter", prosopikaEggrafa);
                                tab.AddAttribute(258, "Eggrafa", EggrafaErgazomenouList.Where(e => e.DmsDomainType == prosopikaEggrafa).ToList());
                                tab.AddAttribute(259, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                                tab.AddAttribute(260, "OnEggrafaErgazomenouChange", onEggrafaChanged);
                                tab.CloseComponent();
                                tab.CloseElement();
                            }
                            // Three lists of one component, told apart by kind and by which field
                            // stores the captured reference.
                            RenderMeloi(tab, EidosMelous.Tekno, value => TeknaErgazomenouListComponent = (MeloiErgazomenouList)value);
                            RenderMeloi(tab, EidosMelous.Sizigos, value => SizigoiErgazomenouListComponent = (MeloiErgazomenouList)value);
                            RenderMeloi(tab, EidosMelous.Allo, value => AllaErgazomenouListComponent = (MeloiErgazomenouList)value);
                        });

                        RenderTab(tabs, "Γνώσεις", tab =>
                        {
                            RenderGnwseis<PtyxiaErgazomenouList>(tab, Model.TitloiSpoudon);
                            RenderGnwseis<GlossesErgazomenouList>(tab, Model.Glosses);
                            RenderGnwseis<EpimorfoseisErgazomenouList>(tab, Model.Epimorfoseis);
                            RenderGnwseis<DeksiotitesErgazomenouList>(tab, Model.Deksiotites);
                        });

                        RenderTab(tabs, "Ένταξη / Αποχώρηση", tab =>
                        {
                            // Both lists get the same id and shared documents. This tab is index
                            // 9, where the save button is hidden.
                            RenderEggrafaList<EntaksiList>(tab);
                            RenderEggrafaList<ApochorisiList>(tab);
                        });

                        RenderTab(tabs, "Ηθικές Αμοιβές / Ποινές", tab => RenderEggrafaList<AmoivesPoinesList>(tab));

                        // Index 11 in the strip and the target of the Tab=Eggrafa query value;
                        // disabled while the document list is loading.
                        tabs.OpenComponent<TabStripTab>(349);
                        tabs.AddAttribute(350, "Title", "Έγγραφα");
                        tabs.AddAttribute(351, "Disabled", IsEggrafaLoading);
                        tabs.AddAttribute(352, "ChildContent", (RenderFragment)(tab =>
                        {
                            if (Model.Id > 0)
                            {
                                tab.OpenComponent<EggrafaFullList>(353);
                                tab.AddAttribute(354, "Eggrafa", EggrafaErgazomenouList);
                                tab.AddAttribute(355, "ErgazomenosId", Model.Id);
                                tab.AddAttribute(356, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.PlirisProvoli);
                                tab.AddAttribute(357, "OnEggrafaErgazomenouChange", onEggrafaChanged);
                                tab.AddAttribute(358, "PreselectedEggrafoId", ErgazomenosPreselectedEggrafoId);
                                tab.CloseComponent();
                            }
                        }));
                        tabs.CloseComponent();
                    }));
                    form.CloseComponent();
                }
                // The save button is left out only on the tab at index 9.
                if (ErgazomenosActiveTab != 9)
                {
                    form.OpenElement(359, "div");
                    form.AddAttribute(360, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
                    form.OpenElement(361, "button");
                    form.AddAttribute(362, "class", "btn btn-primary mr-1 px-3");
                    form.AddAttribute(363, "type", "button");
                    form.AddAttribute(364, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                    form.AddMarkupContent(365, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
                    form.CloseElement();
                    form.CloseElement();
                }
            }));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // The second card appears only on the first tab and only once Model exists.
        if (ErgazomenosActiveTab == 0 && Model != null)
        {
            builder.OpenElement(366, "div");
            builder.AddAttribute(367, "class", "card");
            builder.OpenComponent<TelerikTabStrip>(368);
            builder.AddAttribute(369, "ChildContent", (RenderFragment)(tabs =>
            {
                tabs.OpenComponent<TabStripTab>(370);
                tabs.AddAttribute(371, "Title", "Πρόχειρος Υπολογισμός");
                tabs.AddAttribute(372, "ChildContent", (RenderFragment)RenderProxeirosYpologismos);
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(446);
                tabs.AddAttribute(447, "Title", "Αποφάσεις Κλιμακίων");
                tabs.AddAttribute(448, "Disabled", IsYpologismosLoading);
                tabs.AddAttribute(449, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<ApofaseisKlimakionList>(450);
                    tab.AddAttribute(451, "ErgazomenosId", (int?)Model.Id);
                    tab.AddAttribute(452, "OnEggrafaErgazomenouChanged", onEggrafaChanged);
                    // Creating, updating or deleting a decision runs the calculation again so the
                    // draft calculation reflects it.
                    tab.AddAttribute(453, "OnApofasiCreatedUpdatedOrDeleted", EventCallback.Factory.Create(this, OnYpologismosChanged));
                    tab.AddAttribute(454, "Eggrafa", EggrafaErgazomenouList);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(456);
                tabs.AddAttribute(457, "Title", "Αποφάσεις Βαθμών");
                tabs.AddAttribute(458, "Disabled", IsYpologismosLoading);
                tabs.AddAttribute(459, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<ApofaseisVathmonList>(460);
                    tab.AddAttribute(461, "ErgazomenosId", (int?)Model.Id);
                    tab.AddAttribute(462, "OnEggrafaErgazomenouChanged", onEggrafaChanged);
                    tab.AddAttribute(463, "OnApofasiCreatedUpdatedOrDeleted", EventCallback.Factory.Create(this, OnYpologismosChanged));
                    tab.AddAttribute(464, "Eggrafa", EggrafaErgazomenouList);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(466);
                tabs.AddAttribute(467, "Title", "Υπολογισμοί Εργαζομένου");
                tabs.AddAttribute(468, "Disabled", IsYpologismosLoading);
                tabs.AddAttribute(469, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<YpologismosErgazomenoiList>(470);
                    tab.AddAttribute(471, "ErgazomenosId", (int?)Model.Id);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(473);
                tabs.AddAttribute(474, "Title", "Αξιολογήσεις");
                tabs.AddAttribute(475, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<AxiologisiErgazomenoiList>(476);
                    tab.AddAttribute(477, "ErgazomenosId", (int?)Model.Id);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();

                tabs.OpenComponent<TabStripTab>(479);
                tabs.AddAttribute(480, "Title", "Μοριοδοτήσεις");
                tabs.AddAttribute(481, "ChildContent", (RenderFragment)(tab =>
                {
                    tab.OpenComponent<MoriodotiseisErgazomenoiList>(482);
                    tab.AddAttribute(483, "ErgazomenosId", (int?)Model.Id);
                    tab.CloseComponent();
                }));
                tabs.CloseComponent();
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.OpenComponent<Modal>(484);
        builder.AddAttribute(485, "WindowSize", "md");
        builder.AddAttribute(486, "Title", "Βοηθητικές Πράξεις Υπολογισμού");
        builder.AddAttribute(487, "IsOpen", IsCalculatorModalOpen);
        // Both the close event and the calculator button toggle the same flag, so each one flips
        // the modal's state.
        builder.AddAttribute(488, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsCalculatorModalOpen = !IsCalculatorModalOpen));
        builder.AddAttribute(489, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<YpologismosCalculator>(490);
            content.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<Modal>(492);
        builder.AddAttribute(493, "WindowSize", "md");
        builder.AddAttribute(494, "Title", "Πεδία Προς Ενημέρωση");
        // Open exactly while an update type is set; closing clears the type.
        builder.AddAttribute(495, "IsOpen", TyposEnimerosis.HasValue);
        builder.AddAttribute(496, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => TyposEnimerosis = null));
        builder.AddAttribute(497, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<EnimerosiKartelas>(498);
            content.AddAttribute(499, "TyposEnimerosis", TyposEnimerosis);
            content.AddAttribute(500, "ErgazomenosId", Model!.Id);
            content.AddAttribute(501, "OnErgazomenosSaved", EventCallback.Factory.Create<bool>(this, OnErgazomenosSavedClicked));
            content.CloseComponent();
        }));
        builder.CloseComponent();

        // Title and mode come from whichever button opened it; cancel and close both just hide it.
        builder.OpenComponent<Modal>(503);
        builder.AddAttribute(504, "WindowSize", "md");
        builder.AddAttribute(505, "Title", TitleModalLixisSimvasis);
        builder.AddAttribute(506, "IsOpen", IsLiksiModalOpen);
        builder.AddAttribute(507, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsLiksiModalOpen = false));
        builder.AddAttribute(508, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<LiksiParatasiSimvasis>(509);
            content.AddAttribute(510, "IsLiksiSimvasis", IsLiksiSimvasis);
            content.AddAttribute(511, "ErgazomenosId", Model!.Id);
            content.AddAttribute(512, "OnCanceledClicked", EventCallback.Factory.Create(this, () => IsLiksiModalOpen = false));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Draft calculation card. Its loader shows while a request runs or before startup is done.
    /// When a result is present a fourth column for the special position is added, so the columns
    /// shrink from col-4 to col-3.
    /// </summary>
    private void RenderProxeirosYpologismos(RenderTreeBuilder builder)
    {
        var stili = YpologismosProsopikouErgazomenos == null ? "col-4" : "col-3";

        builder.OpenElement(373, "div");
        builder.AddAttribute(374, "class", "card stoixeia-ypologismou-ergazomenou my-0 border border-secondary rounded-bottom");
        builder.OpenElement(375, "div");
        builder.AddAttribute(376, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(377, "<h4 class=\"card-title\">Στοιχεία Υπολογισμού</h4>");
        builder.OpenElement(378, "div");
        builder.AddAttribute(379, "class", "d-flex align-items-center");
        builder.OpenElement(380, "button");
        builder.AddAttribute(381, "class", "btn btn-light btn-sm p-1 mb-0 mr-1 text-primary text-uppercase");
        builder.AddAttribute(382, "type", "button");
        builder.AddAttribute(383, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsCalculatorModalOpen = !IsCalculatorModalOpen));
        builder.AddMarkupContent(384, "<i class=\"fas fa-calculator mr-1\"></i> Βοηθητικές Πράξεις");
        builder.CloseElement();
        builder.OpenComponent<ReportsHandler<YpologismosProsopikouFormRequest>>(386);
        builder.AddAttribute(387, "ReportItems", ReportsProxeirouYpologismou);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(389, "div");
        builder.AddAttribute(390, "class", "card-body");
        builder.OpenComponent<EgLoader>(391);
        builder.AddAttribute(392, "IsLoading", IsYpologismosLoading || !IsYpologismosReadyToStart);
        builder.CloseComponent();
        if (Model != null)
        {
            // The fixed-value mode disables the date picker and the checkbox and hides the
            // Ypologismos component; OnYpologismosChanged sends no request in this mode either.
            bool isNotFixedValue = Model.TroposLeitourgiasYpologismou != TroposLeitourgiasYpologismou.StahtheroMk;

            builder.OpenElement(393, "div");
            builder.AddAttribute(394, "class", "row");

            builder.OpenElement(395, "div");
            builder.AddAttribute(396, "class", stili + " form-group");
            builder.AddMarkupContent(397, "<label>Ημερομηνία Υπολογισμού</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(398);
            // Same order as in the prior-service tab: the value is written to Model, then the
            // calculation runs.
            builder.AddAttribute(399, "OnChange", EventCallback.Factory.Create<object>(this, OnYpologismosChanged));
            builder.AddAttribute(400, "Enabled", isNotFixedValue);
            builder.AddAttribute(401, "Value", Model.ImerominiaYpologismou);
            builder.AddAttribute(402, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaYpologismou = value));
            builder.AddAttribute(403, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaYpologismou));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(405, "div");
            builder.AddAttribute(406, "class", "form-group " + stili);
            builder.AddMarkupContent(407, "<label>Τρόπος Λειτουργίας Υπολογισμού</label>");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(408);
            builder.AddAttribute(409, "Class", "w-100");
            builder.AddAttribute(410, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(411, "Data", TropoiLeitourgiasYpologismou);
            builder.AddAttribute(412, "TextField", "Value");
            builder.AddAttribute(413, "ValueField", "Key");
            // The server result can lock the mode; with no result the combo box stays enabled.
            builder.AddAttribute(414, "Enabled", YpologismosProsopikouErgazomenos?.IsTroposLeitourgiasLocked != true);
            builder.AddAttribute(415, "Placeholder", "Επιλογή...");
            builder.AddAttribute(416, "Filterable", true);
            builder.AddAttribute(417, "Value", SelectedTroposLeitourgiasYpologismou);
            // Clearing the combo box sends null, which the SelectedTroposLeitourgiasYpologismou
            // setter ignores, so the mode stays as it was.
            builder.AddAttribute(418, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedTroposLeitourgiasYpologismou = value));
            builder.AddAttribute(419, "ValueExpression", (Expression<Func<int?>>)(() => SelectedTroposLeitourgiasYpologismou));
            builder.CloseComponent();
            builder.CloseElement();

            if (YpologismosProsopikouErgazomenos != null)
            {
                builder.OpenElement(420, "div");
                builder.AddAttribute(421, "class", "col-3 form-group");
                builder.AddMarkupContent(422, "<label>Ειδική Θέση</label>");
                builder.OpenElement(423, "input");
                builder.AddAttribute(424, "class", "form-control");
                // The description of the special position comes from EnumHelper; a missing value
                // shows a dash.
                builder.AddAttribute(425, "value", YpologismosProsopikouErgazomenos.EidikiThesi.HasValue ? EnumHelper.GetDescription(YpologismosProsopikouErgazomenos.EidikiThesi.Value) : " - ");
                builder.AddAttribute(426, "disabled");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(427, "div");
            builder.AddAttribute(428, "class", "form-group " + stili + " mt-2");
            builder.OpenElement(429, "div");
            builder.AddAttribute(430, "class", "d-flex align-items-center");
            builder.OpenComponent<TelerikCheckBox<bool>>(431);
            builder.AddAttribute(432, "Id", "cbTroposLeitourgiasYpologismou");
            builder.AddAttribute(433, "Enabled", isNotFixedValue);
            builder.AddAttribute(434, "Value", Model.ChrisiImerominiasDiorismouStonYpologismoTonVareon);
            // The checkbox value is written to Model only and is stored by the next save.
            builder.AddAttribute(435, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.ChrisiImerominiasDiorismouStonYpologismoTonVareon = value));
            builder.AddAttribute(436, "ValueExpression", (Expression<Func<bool>>)(() => Model.ChrisiImerominiasDiorismouStonYpologismoTonVareon));
            builder.CloseComponent();
            builder.AddMarkupContent(438, "<label for=\"cbTroposLeitourgiasYpologismou\" class=\"pl-1\">Χρήση Ημ/νίας Διορισμού/Αν. Καθηκόντων στον Υπολογισμό των Βαρέων</label>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The detailed calculation is shown only when a result exists and the mode is not the
            // fixed value. Its own changes run the same recalculation and document handlers as the
            // rest of the page.
            if (YpologismosProsopikouErgazomenos != null && isNotFixedValue)
            {
                builder.OpenComponent<Ypologismos.Ypologismos>(439);
                builder.AddAttribute(440, "YpologismosProsopikouErgazomenos", YpologismosProsopikouErgazomenos);
                builder.AddAttribute(441, "ImerominiaYpologismou", (DateTime?)Model.ImerominiaYpologismou);
                builder.AddAttribute(442, "OnYpologismosChanged", EventCallback.Factory.Create(this, OnYpologismosChanged));
                builder.AddAttribute(443, "Eggrafa", EggrafaErgazomenouList);
                builder.AddAttribute(444, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, OnEggrafaErgazomenouChanged));
                builder.CloseComponent();
            }
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}
