/*
 * Backs the page that creates a personnel calculation or opens an existing one by id, where the
 * user edits its employee filters and, once it has run, sees its calculated employees, documents
 * and progress. Initialization runs in a fixed order: lookup lists load first, then the model,
 * which reads those lists, then the calculation's results, and last the filter selections, which
 * are read back out of the model. Each Selected* property keeps a list of ids for the UI and
 * writes the same selection into a string field of Model, so Model must be assigned before any of
 * them is set. Changing the calculation reason on a calculated record saves it and repeats the
 * whole initialization, and SignalR registration runs from both the initialization and the
 * parameter hook.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/YpologismosProsopikou/Create")]
[Route("/YpologismosProsopikou/{YpologismosProsopikouId:int}/")]
public partial class YpologismosProsopikouDetail : IAsyncDisposable
{
    /// <summary>
    /// Null on the Create route, where a new model is built; with a value, that calculation is
    /// fetched.
    /// </summary>
    [Parameter] public int? YpologismosProsopikouId { get; set; }
    [Inject] public YpologismosHttpService YpologismosHttpService { get; set; } = null!;
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
    [Inject] public PairsHttpService OrganogrammaPairsHttpService { get; set; } = null!;

    [Inject] public ProsopikoSignalrService ProsopikoSignalrService { get; set; } = null!;
    [Inject] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; } = null!;
    [Inject] NavigationManager _navManager { get; set; } = null!;

    [Inject] TroposEntaksisHttpService TroposEntaksisHttpService { get; set; } = null!;
    [Inject] public EidikotitaHttpService EidikotitaHttpService { get; set; } = null!;
    [Inject] public KladosHttpService KladosHttpService { get; set; } = null!;


    private YpologismosErgazomenoiList YpologismosErgazomenoiList = default!;

    public bool ReloadErgazomenous { get; set; }
    public YpologismosProsopikouDetailDto Model { get; set; } = default!;
    /// <summary>
    /// Filled only by _LoadEggrafaYpologismou, so ProgressBarValue has something to read only after
    /// that load has run.
    /// </summary>
    public YpologismosProgressDto YpologismosProgress { get; set; }

    public Subset<YpologismosProsopikouErgazomenosListDto> YpologismenoiErgazomenoi { get; set; } =
        default!;

    public List<ErgazomenosEggrafoListDto> EggrafaYpologismouList { get; set; } = default!;
    public List<VathmosDto> Vathmoi { get; set; } = default!;
    public int? IdToDelete { get; set; }

    /// <summary>
    /// A whole-number percentage from integer division: 37 of 150 employees gives 3700 / 150 = 24,
    /// and a total of zero or less gives 0 instead of dividing by zero.
    /// </summary>
    public int ProgressBarValue
    {
        get
        {
            return YpologismosProgress.SynoloErgazomenon <= 0
                ? 0
                : YpologismosProgress.YpologismenoiErgazomenoi * 100 / YpologismosProgress.SynoloErgazomenon;
        }
    }

    public TelerikTabStrip TabStrip = default!;
    public int ActiveTab { get; set; }

    /// <summary>
    /// True once the model has left the Neos state without being cancelled; it gates loading of
    /// results and the save-and-reload in _OnSelectedLogosYpologismouChanged.
    /// </summary>
    public bool IsYpologismeno =>
        Model != null && Model.Katastasi != KatastasiYpologismou.Neos &&
        Model.Katastasi != KatastasiYpologismou.Cancelled;

    /// <summary>
    /// Cleared by _OnSelectedLogosYpologismouChanged before a reload, and set again only at the end
    /// of _InitializeFilters.
    /// </summary>
    public bool IsFiltersInitialized { get; set; } = false;
    public List<Pair<int, string>> Katastaseis { get; set; } = default!;
    public List<Pair<int, string>> LogoiYpologismou { get; set; } = default!;
    public List<Pair<int, string>> EksairesiApospasmenonTypes { get; set; } = default!;
    public List<Pair<int, string>> Etiketes { get; set; } = default!;
    public List<Pair<int, string>> EidosApascholisis { get; set; } = default!;
    public List<Pair<int, string>> EidosErgazomenou { get; set; } = default!;
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; } = default!;
    public List<Pair<int, string>> KatigoriesEkpaidefsis { get; set; } = default!;

    public List<KladosDto> Kladoi { get; set; } = default!;
    /// <summary>
    /// The branches actually offered: FilterActiveKladoiEidikotites keeps those without an end
    /// date, and _InitializeModel widens this to all of Kladoi when the model allows inactive ones.
    /// </summary>
    public List<KladosDto> FilteredKladoi { get; set; } = default!;

    public List<EidikotitaDto> Eidikotites { get; set; } = default!;
    public List<EidikotitaDto> FilteredEidikotites { get; set; } = default!;
    public List<Pair<int, string>> Fyla { get; set; } = default!;


    /// <summary>
    /// Exposes the filter string Model.EksairesiEntagmenon as a list of ids; while Model is null,
    /// reads give an empty list and writes are dropped.
    /// </summary>
    public List<int> EksairesiEntagmenonFilter
    {
        get =>
            Model == null
                ? new List<int>()
                : FilterHelper.GetFilterListFromValue<int>(Model.EksairesiEntagmenon);
        set
        {
            if (Model != null)
                Model.EksairesiEntagmenon =
                    FilterHelper.EnumerableToPropertyFilterValue<int>(value);
        }
    }


    /// <summary>
    /// A new model's exclusion filter defaults to the ids of the entries here that have IsApospasi
    /// set.
    /// </summary>
    public List<TroposEntaksisDto> EksairesiEntagmenonTropoiEntaksis { get; set; } = default!;


    public int? SelectedKatastasiErgazomenou
    {
        get => selectedKatastasiErgazomenou;
        set
        {
            selectedKatastasiErgazomenou = value;
            // ToString on a null int? gives an empty string, so clearing the selection stores an
            // empty string in the model.
            Model.KatastasiErgazomenou = value.ToString();
        }
    }

    public int SelectedLogosYpologismou
    {
        // Reads as 0 when nothing has been selected yet.
        get => selectedLogosYpologismou ?? 0;
        set
        {
            selectedLogosYpologismou = value;
             // The number is cast to LogosYpologismouProsopikou; C# enum casts do not check range,
             // so a number outside the defined values is stored as is.
             if (selectedLogosYpologismou != null) 
                 Model.LogosYpologismou =
                     (LogosYpologismouProsopikou) selectedLogosYpologismou.Value;
        }
    }

    /// <summary>
    /// Backing fields for the selection properties below; each public setter also serializes its
    /// list into the matching string field of Model.
    /// </summary>
    private int? selectedKatastasiErgazomenou;
    private int? selectedLogosYpologismou;
    private List<int>? selectedEidiApascholisis;
    private List<int>? selectedVathmoi;
    private List<int>? selectedEidiErgazomenou;
    private List<int>? selectedEidiSymvasis;
    private List<int>? selectedKladoi;
    private List<int>? selectedKatigoriesEkpaidefsis;
    private List<int>? selectedEidikotites;
    private List<int>? selectedFyla;
    private List<int>? selectedEkseroumenaEidiApascholisis;
    private List<int>? selectedEkseroumenaEidiSymvasis;
    private List<int>? selectedEkseroumenoiKladoi;
    private List<int>? selectedEkseroumenesKatigoriesEkpaidefsis;
    private List<int>? selectedEkseroumenesEidikotites;
    private List<int>? selectedEtiketes;

    /// <summary>
    /// Every set writes through to Model, so setting this while Model is null throws;
    /// _InitializeFilters sets it only after _InitializeModel has assigned Model.
    /// </summary>
    public List<int>? SelectedEidiApascholisis
    {
        get => selectedEidiApascholisis;
        set
        {
            selectedEidiApascholisis = value;
            Model.EidosApasxolisis = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedVathmoi
    {
        get => selectedVathmoi;
        set
        {
            selectedVathmoi = value;
            Model.TrexonVathmosApoApofaseis = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEidiErgazomenou
    {
        get => selectedEidiErgazomenou;
        set
        {
            selectedEidiErgazomenou = value;
            Model.EidosErgazomenou = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEidiSymvasis
    {
        get => selectedEidiSymvasis;
        set
        {
            selectedEidiSymvasis = value;
            Model.EidosSymvasis = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedKatigoriesEkpaidefsis
    {
        get => selectedKatigoriesEkpaidefsis;
        set
        {
            selectedKatigoriesEkpaidefsis = value;
            Model.KatigoriaEkpaidefsis = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEtiketes
    {
        get => selectedEtiketes;
        set
        {
            selectedEtiketes = value;
            Model.Etiketes = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedKladoi
    {
        get => selectedKladoi;
        set
        {
            selectedKladoi = value;
            Model.Klados = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEidikotites
    {
        get => selectedEidikotites;
        set
        {
            selectedEidikotites = value;
            Model.Eidikotita = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedFyla
    {
        get => selectedFyla;
        set
        {
            selectedFyla = value;
            Model.Fylo = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEkseroumenaEidiApascholisis
    {
        get => selectedEkseroumenaEidiApascholisis;
        set
        {
            selectedEkseroumenaEidiApascholisis = value;
            Model.EkseroumenoEidosApasxolisis = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEkseroumenaEidiSymvasis
    {
        get => selectedEkseroumenaEidiSymvasis;
        set
        {
            selectedEkseroumenaEidiSymvasis = value;
            Model.EkseroumenoEidosSymvasis = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEkseroumenesKatigoriesEkpaidefsis
    {
        get => selectedEkseroumenesKatigoriesEkpaidefsis;
        set
        {
            selectedEkseroumenesKatigoriesEkpaidefsis = value;
            Model.EkseroumeniKatigoriaEkpaidefsis =
                value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEkseroumenoiKladoi
    {
        get => selectedEkseroumenoiKladoi;
        set
        {
            selectedEkseroumenoiKladoi = value;
            Model.EkseroumenosKlados = value.CreateStringApoListFiltronYpologismou();
        }
    }

    public List<int>? SelectedEkseroumenesEidikotites
    {
        get => selectedEkseroumenesEidikotites;
        set
        {
            selectedEkseroumenesEidikotites = value;
            Model.EkseroumeniEidikotita = value.CreateStringApoListFiltronYpologismou();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await InitializeComponent();
    }

    /// <summary>
    /// Runs on first load and again from _OnSelectedLogosYpologismouChanged. Its steps must stay in
    /// this order, since the model reads the lists and the filters read the model.
    /// </summary>
    private async Task InitializeComponent()
    {
        await _InitializeLists();

        await _InitializeModel();
        // Documents, calculated employees and progress exist only for calculations that have
        // started and were not cancelled, so they load once the model is known.
        if (YpologismosProsopikouId.HasValue && IsYpologismeno)
        {
            await _LoadEggrafaYpologismou();
        }
        _InitializeFilters();

        await registerToSignalR();
    }

    /// <summary>
    /// Blazor calls this after OnInitializedAsync on first load, so registerToSignalR runs twice
    /// then and once more on each later parameter change.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await registerToSignalR();
    }

    private async Task _InitializeModel()
    {
        if (YpologismosProsopikouId.HasValue)
        {
            Model = await YpologismosHttpService.GetYpologismosProsopikouById(YpologismosProsopikouId.Value);
            // Any state other than Neos switches ActiveTab to 1; new calculations keep the default
            // 0.
            if (Model.Katastasi != KatastasiYpologismou.Neos)
            {
                ActiveTab = 1;
            }

            // Going through the property sets the backing field the selector reads and writes the
            // same reason back into the model.
            SelectedLogosYpologismou = (int) Model.LogosYpologismou;
            // Comparing with true treats a null flag as false.
            if (Model.IsEmfanisiAnenergonKladonEnabled == true)
            {
                // ToList makes a separate list, so later filtering of FilteredKladoi leaves Kladoi
                // intact.
                FilteredKladoi = Kladoi.ToList();
            }

            if (Model.IsEmfanisiAnenergonEidikotitonEnabled == true)
            {
                FilteredEidikotites = Eidikotites.ToList();
            }
        }
        else
        {
            // Create route: defaults come from the new DTO and from the lookup lists loaded just
            // before.
            Model = new();
            var apo = EksairesiEntagmenonTropoiEntaksis
                .Where(s => s.IsApospasi)
                .Select(s => s.Id);
            Model.EksairesiEntagmenon =
                FilterHelper.EnumerableToPropertyFilterValue<int>(apo);
            // Both upper date limits start equal to the calculation date that the new DTO carries.
            Model.EosImerominiaDiorismou = Model.ImerominiaYpologismou;
            Model.EosEnarksiSymvasis = Model.ImerominiaYpologismou;

            // The property setter also writes this state into Model as its number in text, which
            // _InitializeFilters parses back.
            SelectedKatastasiErgazomenou = (int) KatastasiErgazomenou.Energos;
            SelectedLogosYpologismou = 0;
        }
    }

    /// <summary>
    /// Handler for the reason selector. On a calculated record that is already saved (Id &gt; 0),
    /// the change is saved at once and the page reloads: IsFiltersInitialized is cleared and a
    /// render is forced before InitializeComponent fetches everything again. On a new or unstarted
    /// record, only the model changes.
    /// </summary>
    private async Task _OnSelectedLogosYpologismouChanged(int logosYpologismou)
    {
        SelectedLogosYpologismou = logosYpologismou;
        if (IsYpologismeno && Model.Id > 0)
        {
            await OnSaveClicked();
            IsFiltersInitialized = false;
            StateHasChanged();
            await InitializeComponent();
        }
    }

    /// <summary>
    /// Turns the filter strings stored in Model back into id lists for the selectors; each
    /// assignment then re-serializes its list into Model through its setter.
    /// </summary>
    private void _InitializeFilters()
    {
        // A default date leaves the organisation chart filters' dates as they were.
        if (Model.ImerominiaYpologismou != default)
        {
            OrganogrammaFilters.ImerominiaOrganogrammatos = Model.ImerominiaYpologismou;
            OrganogrammaListFilters.ImerominiaOrganogrammatos = Model.ImerominiaYpologismou;
        }

        // When the stored state is empty or not a number, the current selection is kept, for
        // example the Energos default set for a new model.
        var canConvert = int.TryParse(Model.KatastasiErgazomenou, out int _numString);
        if (canConvert)
        {
            SelectedKatastasiErgazomenou = _numString;
        }

        SelectedEidiApascholisis = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.EidosApasxolisis);

        SelectedEidiErgazomenou = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.EidosErgazomenou);

        SelectedEidiSymvasis = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(Model.EidosSymvasis);

        SelectedKatigoriesEkpaidefsis = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.KatigoriaEkpaidefsis);

        SelectedEtiketes =
            YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(Model.Etiketes);

        // Chart and unit ids go straight into OrganogrammaFilters, through no property that writes
        // back into Model.
        OrganogrammaFilters.OrganogrammaIds = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(Model.Organogramma);

        OrganogrammaFilters.MonadesIds = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(Model.Monada);

        SelectedVathmoi = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.TrexonVathmosApoApofaseis);

        // Set to true on every initialization, whatever the model holds.
        OrganogrammaFilters.MeYpagomenesMonades = true;

        SelectedKladoi = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(Model.Klados);

        SelectedEidikotites = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.Eidikotita);

        SelectedEkseroumenaEidiApascholisis = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.EkseroumenoEidosApasxolisis);

        SelectedEkseroumenaEidiSymvasis = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.EkseroumenoEidosSymvasis);

        SelectedEkseroumenesKatigoriesEkpaidefsis = YpologismosExtensions.ExtractListApoFiltroYpologismou<
            int>(
            Model.EkseroumeniKatigoriaEkpaidefsis);

        SelectedEkseroumenoiKladoi = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.EkseroumenosKlados);

        SelectedEkseroumenesEidikotites = YpologismosExtensions.ExtractListApoFiltroYpologismou<int>(
            Model.EkseroumeniEidikotita);

        // Set last, so it becomes true only once every selection has been restored.
        IsFiltersInitialized = true;
    }

    /// <summary>
    /// Runs before _InitializeModel, so on the first pass Model is still unassigned and the
    /// YpologismenoGrafeio default below applies only when InitializeComponent runs again; ??=
    /// fills it only when it is null.
    /// </summary>
    private async Task _InitializeLists()
    {
        Katastaseis = EnumHelper.GetDescriptionsList<KatastasiErgazomenou>();
        LogoiYpologismou = EnumHelper.GetDescriptionsList<LogosYpologismouProsopikou>();
        EksairesiApospasmenonTypes = EnumHelper.GetDescriptionsList<EksairesiApospasmenonSelectionType>();
        Etiketes = await PairsHttpService.GetEtiketes();

        EidosApascholisis = EnumHelper.GetDescriptionsList<EidosApascholisis>();
        EidosErgazomenou = EnumHelper.GetDescriptionsList<EidosErgazomenou>();
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();

        EksairesiEntagmenonTropoiEntaksis = (await TroposEntaksisHttpService.GetFullSubset(new SubsetRequest(999))).Data.ToList();

        // Fill Entities with values if null:
        if (Model != null)
            Model.YpologismenoGrafeio ??= new EntityDto() { Id = 1, Onoma = "Γραφείο Υπηρεσίας Δοκιμών" };

        KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsList<KatigoriaEkpaidefsis>();


        // Branches and specialties load together, and FilterActiveKladoiEidikotites runs right after them.
        await FillKladoiEidikotites();

        Fyla = EnumHelper.GetDescriptionsList<Fylo>();

        // Grade choices come from the calculation service, not from a pairs service.
        Vathmoi = await YpologismosHttpService.GetAllUsedVathmous();
    }

    private async Task FillKladoiEidikotites()
    {
        // Both lists are sorted by Perigrafi before filtering, so the filtered lists keep that
        // order.
        Kladoi = (await KladosHttpService.GetFullSubset(new SubsetRequest(999))).Data.OrderBy(k => k.Perigrafi).ToList();
        Eidikotites = (await EidikotitaHttpService.GetFullSubset(new SubsetRequest(999))).Data.OrderBy(k => k.Perigrafi).ToList();


        await FilterActiveKladoiEidikotites();
    }

    /// <summary>
    /// The branch and specialty choices start with the active ones (no end date); the model's
    /// "show inactive" flags widen them once it has loaded.
    /// </summary>
    private Task FilterActiveKladoiEidikotites()
    {
        // Only a null ImerominiaLixis counts as active; any end date, past or future, excludes the
        // entry.
        FilteredKladoi = Kladoi.Where(k => k.ImerominiaLixis == null).ToList();
        FilteredEidikotites = Eidikotites.Where(k => k.ImerominiaLixis == null).ToList();
        // The work is synchronous and wrapped in a completed Task, so callers await it like the
        // other loaders.
        return Task.CompletedTask;
    }

    /// <summary>
    /// Called only when YpologismosProsopikouId has a value, which the .Value reads below rely on.
    /// </summary>
    private async Task _LoadEggrafaYpologismou()
    {
        // Which page of calculated employees loads is set by SubsetRequest.
        YpologismenoiErgazomenoi = (await YpologismosHttpService.GetSubsetYpologismosProsopikouErgazomenos(
            SubsetRequest))!;

        EggrafaYpologismouList =
            (await YpologismosHttpService.GetProsopikoErgazomenoEggrafoYpologismou(YpologismosProsopikouId.Value))!;

        // Documents are sorted by employee (surname, first name and father's name), then by document
        // state. This keeps each employee's documents together.
        EggrafaYpologismouList = EggrafaYpologismouList
            .OrderBy(s => s.ErgazomenosPerigrafi)
            .ThenBy(s => s.KatastasiEggrafou)
            .ToList();

        // Progress loads last, after the documents; ProgressBarValue depends on it.
        YpologismosProgress = await YpologismosHttpService.GetYpologismosProgress(YpologismosProsopikouId.Value);
    }
}
