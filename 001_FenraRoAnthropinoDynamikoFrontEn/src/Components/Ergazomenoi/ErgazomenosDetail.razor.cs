/*
 * Builds the payroll-side detail page for one employee, reached either by an employee id or by the
 * create route, and renders it by hand in BuildRenderTree. OnInitializedAsync loads the lookup
 * pairs. For an existing id it then builds a MisthodosiaSymvaseisStateService, loads the employee
 * detail and contracts, and afterwards loads grade decisions and the first page of documents.
 * Model, the EditContext bound to it, the state service and the document list are shared by every
 * tab, and saves, contract changes and document changes replace or update them before calling
 * StateHasChanged. A print menu opens a modal that collects a departure and a payroll calculation
 * and then posts a report form through JavaScript. A split button offers contract expiry, contract
 * extension and an Ergani contract-amounts update.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.JSInterop;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.Partials;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Oikogeneia;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi;
using Newtonsoft.Json;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Daneia;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Prokatavoles;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;

/// <summary>
/// Both routes map to this component. With an int segment the page edits that employee; the /Create
/// route leaves ErgazomenosId null, and the load, save and header code treat that null as the
/// create case.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/m/Ergazomenos/{ErgazomenosId:int}/")]
[Route("/m/Ergazomenos/Create")]
public class ErgazomenosDetail : ComponentBase, IDisposable
{
    /// <summary>
    /// These three fields are filled by BuildMeloiErgazomenouList through
    /// AddComponentReferenceCapture. Each stays null until the Family tab has rendered its list,
    /// which is why OnSaveClicked checks every one of them for null before changing it.
    /// </summary>
    public MeloiErgazomenouList TeknaErgazomenouListComponent;
    public MeloiErgazomenouList SizigoiErgazomenouListComponent;
    public MeloiErgazomenouList AllaErgazomenouListComponent;

    /// <summary>
    /// Bound to the Model instance that OnInitializedAsync builds, and rebuilt when a save or a
    /// contract change replaces Model. The FluentValidator inside the EditForm validates against
    /// this context.
    /// </summary>
    private EditContext _editContext;


    [CascadingParameter]
    public FrontEnd.Shared.Components.AppFiltersStateStore AppFiltersStateStore { get; set; }
    /// <summary>
    /// Null on the Create route. After a successful create, OnSaveClicked assigns the new id here,
    /// and from then on the component follows the edit path for that id.
    /// </summary>
    [Parameter]
    public int? ErgazomenosId { get; set; }

    /// <summary>
    /// Used only to call the browser-side createFormAndPost helper that submits the stoppage report
    /// request.
    /// </summary>
    [Inject]
    private IJSRuntime _jSRuntime { get; set; }
    /// <summary>
    /// Provides the detail load, the update and the create calls. A non-null result from update or
    /// create replaces Model, and the form is then rebound to that new instance.
    /// </summary>
    [Inject]
    public ErgazomenosMisthodosiaHttpService ErgazomenosHttpService { get; set; }

    /// <summary>
    /// Besides being handed to the state service, this component uses it for the lookup lists in
    /// _LoadPairs and for the calculation pairs in the report modal.
    /// </summary>
    [Inject]
    public MisthodosiaApp.Services.PairsMisthodosiaHttpService PairsHttpService { get; set; }

    /// <summary>
    /// Used here only as a constructor argument of MisthodosiaSymvaseisStateService, as are the
    /// scale, grade, branch, contract-data and calculation services that follow.
    /// </summary>
    [Inject]
    public OrganogrammaApp.Services.PairsHttpService OrganogrammaPairsHttpService { get; set; }
    [Inject]
    public ProsopikoApp.Services.PinakesKlimakionHttpService PinakesKlimakionHttpService { get; set; }
    [Inject]
    public ProsopikoApp.Services.PinakesVathmonHttpService PinakesVathmonHttpService { get; set; }
    [Inject]
    public ProsopikoApp.Services.KladosHttpService KladosHttpService { get; set; }

    /// <summary>
    /// Passed to the state service and also called directly by
    /// OnEnimerosiPosonSymvasisErganiClicked.
    /// </summary>
    [Inject]
    public SymvasiMisthodosiasHttpService SymvasiHttpService { get; set; }

    [Inject]
    public ProsopikoApp.Services.SymvasiHttpService SymvasiProsopikoHttpService { get; set; }

    [Inject]
    public ProsopikoApp.Services.StoicheiaSymvasisHttpService StoicheiaSymvasisHttpService { get; set; }

    [Inject]
    public SymvasiStoicheiaMisthodosiasHttpService SymvasiStoicheiaMisthodosiasHttpService { get; set; }

    /// <summary>
    /// Fetches the first page of documents in OnInitializedAsync and is also passed on to
    /// EggrafaFullList on the documents tab.
    /// </summary>
    [Inject]
    public ErgazomenoiMisthodosiaEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }

    [Inject]
    public ProsopikoApp.Services.YpologismosHttpService YpologismosHttpService { get; set; }

    /// <summary>
    /// Shows the validation errors on save, the null-id error and the no-active-contract notice,
    /// and is also given to the state service.
    /// </summary>
    [Inject]
    public IToaster _toaster { get; set; }

    /// <summary>
    /// Supplies the current user, whose role decides whether the actions toolbar is shown, and the
    /// front-end options behind CanMisthodosiaEditApofaseis.
    /// </summary>
    [Inject]
    public IMisthodosiaAppStateService AppStateSrv { get; set; }

    [Inject]
    private NavigationManager NavManager { get; set; }

    /// <summary>
    /// Loads the employee's departures, sorted by creation time, each time the report modal is
    /// opened.
    /// </summary>
    [Inject]
    public ProsopikoApp.Services.ErgazomenosApochorisiHttpService ErgazomenosApochorisiHttpService { get; set; }



    /// <summary>
    /// Starts as an empty DTO so that the create route has an object to bind the form to. The
    /// loaded, updated or reloaded DTO replaces it later. OnSymvaseisChanged assigns its reload
    /// result directly, so the render code checks Model for null before building the title and the
    /// tabs.
    /// </summary>
    public ErgazomenosDetailDto Model { get; set; } = new ErgazomenosDetailDto();

    /// <summary>
    /// Stays null on the create route. OnInitializedAsync creates it only for an existing id. It
    /// holds the contracts, the grade decisions and the document list that several tabs read.
    /// </summary>
    public MisthodosiaSymvaseisStateService SymvaseisStateService { get; set; } = null;

    /// <summary>
    /// Drives the EgLoader overlay. It is set to true around the initial load and around each save,
    /// and every exit path of OnSaveClicked resets it.
    /// </summary>
    public bool IsLoading { get; set; } = false;
    /// <summary>
    /// Updated through ActiveTabIndexChanged, so a re-render keeps the tab the user selected
    /// instead of returning to the first one.
    /// </summary>
    public int ActiveTab { get; set; }
    /// <summary>
    /// Set by OnLiksiSimvasis or OnParatasiSimvasis just before the expiry/extension modal opens,
    /// so the title matches the chosen mode.
    /// </summary>
    public string TitleModalLixisSimvasis { get; set; }
    /// <summary>
    /// The same list instance is given to the state service and passed to several tabs.
    /// OnEggrafaErgazomenouChanged replaces it with whatever list a child component reports.
    /// </summary>
    public List<ErgazomenosEggrafoListDto> EggrafaErgazomenouList { get; set; } = new List<ErgazomenosEggrafoListDto>();
    /// <summary>
    /// The comparison with true turns a missing service or a missing options object into false
    /// instead of null.
    /// </summary>
    public bool CanMisthodosiaEditApofaseis { get => AppStateSrv?.MisthodosiaFrontEndOptions?.CanMisthodosiaEditApofasisKlimakiou == true; }
    /// <summary>
    /// Built in OnInitializedAsync. The Telerik menu reads SubSectionList as each item's children,
    /// as set by ItemsField in the render code.
    /// </summary>
    private List<ReportMenuItem> ReportsMenu { get; set; }
    /// <summary>
    /// Set to true by OnDiakopiMisthodosiasReportClicked and reset by the modal's ModalClosed
    /// callback.
    /// </summary>
    public bool IsDiakopiMisthodosiasReportModalOpen { get; set; }
    /// <summary>
    /// Null until the report modal loads it for the first time. OnApochorisiCreated inserts a newly
    /// created departure at index 0.
    /// </summary>
    public List<ErgazomenosApochorisiDto> ApochoriseisErgazomenou { get; set; }
    /// <summary>
    /// Pairs for the second combo box of the report modal. Key is bound as the calculation id, and
    /// Value is the text shown to the user.
    /// </summary>
    public List<Pair<int, string>> YpologismoiErgIdsMePerigrafi { get; set; }
    /// <summary>
    /// Switches the report modal between the selection form and the ApochorisiDetail create form.
    /// OnApochorisiCreated switches it back.
    /// </summary>
    public bool IsCreateApochorisiView { get; set; }

    //Εμφάνιση Modal λήξης σύμβασης
    public bool IsLiksiModalOpen { get; set; }
    //είναι λήξη ή παράταση σύμβασης;
    public bool IsLiksiSimvasis { get; set; }

    /// <summary>
    /// Rebuilt each time the report modal opens, so earlier selections are not kept. The two combo
    /// boxes write into it, and the submit handler turns its values into form fields.
    /// </summary>
    private DiakopiMisthodosiasFormRequest DiakopiMisthodosiasFormRequest { get; set; }
    #region OnInitializedAsync
    /// <summary>
    /// The order matters. Lookup pairs load first because the tabs read them. InitData is awaited
    /// before GetSymvaseis starts. The EditContext is created only once Model holds its final
    /// instance, because it binds to that object. Grade decisions and documents load after the
    /// first StateHasChanged, so the form appears before they arrive. OnSaveClicked also calls this
    /// method again after a create.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {

        IsLoading = true;
        // One top-level print section with a single child item. That item's OnItemClicked opens
        // the salary-stoppage report modal.
        ReportsMenu = new List<ReportMenuItem>()
        {
            new ReportMenuItem()
            {
                Section="ΕΚΤΥΠΩΣΕΙΣ",
                IconClass="fas fa-print",
               SubSectionList=new List<ReportMenuItem>()
               {
                    new ReportMenuItem()
                    {
                        Section="Εκτύπωση Διακοπής Μισθοδοσίας",
                        OnItemClicked= async (object o) =>
                        {
                           await OnDiakopiMisthodosiasReportClicked();
                        }
                    }
               }
            }
        };
        await _LoadPairs();
        if (ErgazomenosId is not null)
        {

            // The view data starts with only the employee id. fillSymvasiStateService adds the
            // appointment and duty dates once Model has been loaded.
            SymvaseisComponentsViewData vm = new SymvaseisComponentsViewData()
            {
                ErgazomenosId = ErgazomenosId.Value
            };
            SymvaseisStateService = new MisthodosiaSymvaseisStateService(vm,
                SymvasiHttpService,
                StoicheiaSymvasisHttpService,
                SymvasiStoicheiaMisthodosiasHttpService,
                 SymvasiProsopikoHttpService,
                  PairsHttpService,
                  OrganogrammaPairsHttpService,
                  PinakesKlimakionHttpService,
                   PinakesVathmonHttpService,
                   KladosHttpService,
                   YpologismosHttpService,
                   _toaster);
            await SymvaseisStateService.InitData();
            var modelTask = ErgazomenosHttpService.GetDetailById(ErgazomenosId.Value);
            // The detail request started on the line above, so it runs alongside GetSymvaseis.
            // Result is read only after both tasks finish, so reading it does not block.
            await Task.WhenAll(modelTask, SymvaseisStateService.GetSymvaseis());
            Model = modelTask.Result;
            // Orders the working-hours periods by Apo, newest first.
            Model.OrariaErgazomenou = Model.OrariaErgazomenou.OrderByDescending(o => o.Apo).ToList();
            // Copies dates from the freshly loaded Model into the state service and subscribes
            // this page to the service's document and contract events.
            fillSymvasiStateService();
        }
        IsLoading = false;
        // Runs on both routes and binds to either the loaded DTO or the empty DTO from the field
        // initialiser. Every field change then reruns full validation through ValidateModel.
        _editContext = new EditContext(Model);
        _editContext.OnFieldChanged += ValidateModel;
        StateHasChanged();
        // A new employee has no contracts, grades or documents to load yet.
        if (SymvaseisStateService is null) return;
        //Load μισθολογικά κλιμάκια και αποφάσεις κλιμακίων
        await SymvaseisStateService.LoadKlimakiaKaiKlimakiaApofaseis();
        // Requests documents 0 to 99 of this employee, sorted by Id, with the filter value
        // "!Adeia" on DmsDomainType. Documents past the first 100 are not part of
        // EggrafaErgazomenouList.
        SubsetRequest subsetRequest = new SubsetRequest()
        {
            StartIndex = 0,
            Length = 100,
            Sorts = new List<PropertySort>()
             {
                 new PropertySort(nameof(ErgazomenosEggrafoListDto.Id), true)
             },
            Filters = new List<PropertyFilter>()
            {
                new PropertyFilter(nameof(ErgazomenosEggrafoListDto.ErgazomenosId),ErgazomenosId?.ToString()),
                new PropertyFilter(nameof(ErgazomenosEggrafoListDto.DmsDomainType), "!Adeia")

            }
        };
        Subset<ErgazomenosEggrafoListDto> subset = await ErgazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(subsetRequest);
        // A null subset or null Data gives an empty list, so the later Where calls and the list
        // parameters always receive a list.
        EggrafaErgazomenouList = subset?.Data?.ToList() ?? new List<ErgazomenosEggrafoListDto>();
        // The state service gets the same instance, so the grade-decisions tab reads the same
        // documents as the other tabs.
        SymvaseisStateService.Eggrafa = EggrafaErgazomenouList;
    }
    #endregion

    #region List of Entities - Fyla - Katastaseis - Tropoi Leitourgias Ypologismou

    public List<Pair<int, string>> Fyla { get; set; }
    public List<Pair<int, string>> KatastaseisErgazomenou { get; set; }
    public List<Pair<int, string>> TropoiLeitourgiasYpologismou { get; set; }
    public List<Pair<int, string>> EidiTaftotitas { get; set; }
    public List<Pair<int, string>> Chores { get; set; }
    public List<Pair<int, string>> Autodioikiseis { get; set; }
    public List<Pair<int, string>> Oraria { get; set; }
    public List<Pair<int, string>> AitiologiesApoxorisis { get; set; }
    public List<Pair<int, string>> Doys { get; set; }

    /// <summary>
    /// Runs all eight lookups at once. Each UIUtils.LoadList call passes its result to a setter
    /// lambda for one property. The last three lists are fetched by enum name through GetEnumPairs.
    /// </summary>
    private async Task _LoadPairs()
    {

        await Task.WhenAll(
               UIUtils.LoadList((List<Pair<int, string>> lst) => Chores = lst, PairsHttpService.GetChores()),
               UIUtils.LoadList((List<Pair<int, string>> lst) => Autodioikiseis = lst, PairsHttpService.GetAutodioikiseis()),
               UIUtils.LoadList((List<Pair<int, string>> lst) => EidiTaftotitas = lst, PairsHttpService.GetEidiTaftotitas()),
               UIUtils.LoadList((List<Pair<int, string>> lst) => AitiologiesApoxorisis = lst, PairsHttpService.GetAitiologiesApoxorisis()),
               UIUtils.LoadList((List<Pair<int, string>> lst) => Doys = lst, PairsHttpService.GetDoys()),
               UIUtils.LoadList((List<Pair<int, string>> lst) => Fyla = lst, PairsHttpService.GetEnumPairs("Fylo")),
               UIUtils.LoadList((List<Pair<int, string>> lst) => KatastaseisErgazomenou = lst, PairsHttpService.GetEnumPairs("KatastasiErgazomenou")),
               UIUtils.LoadList((List<Pair<int, string>> lst) => TropoiLeitourgiasYpologismou = lst, PairsHttpService.GetEnumPairs("TroposLeitourgiasYpologismou"))
               );

    }
    #endregion

    /// <summary>
    /// Validates first. If validation fails, the method stops with an error toast that lists every
    /// message and sends no request. For an existing employee it sends an update and rebinds the
    /// form to the returned DTO; for a new one it creates the record and reruns the full load for
    /// the new id.
    /// </summary>
    public async Task OnSaveClicked()
    {
        if (!_editContext.Validate())
        {
            // The messages are joined with a comma and a line break; for example, two failures A
            // and B appear as "A," followed by "B" on the next line.
            IEnumerable<string> errors = _editContext.GetValidationMessages();

            _toaster.Error($@"H φόρμα του Εργαζομένου δεν είναι Έγκυρη: {Environment.NewLine}
                                {string.Join("," + Environment.NewLine, errors)}");
            return;
        }
        IsLoading = true;
        if (ErgazomenosId is not null)
        {
            // When the update returns null, Model and the EditContext are left as they were.
            var updated = await ErgazomenosHttpService.UpdateErgazomenoProsopikouDetail(Model);
            if (updated is not null)
            {
                // The returned DTO replaces Model, but the old EditContext still points at the
                // previous instance. A new EditContext is built and ValidateModel is attached to
                // it, so the form edits the saved object.
                Model = updated;
                _editContext = new EditContext(Model);
                _editContext.OnFieldChanged += ValidateModel;
            }
            // Clears the IsVMInitialized flag on each family-member list that has been rendered,
            // so that list is no longer marked as initialised after the save.
            if (TeknaErgazomenouListComponent is not null)
            {
                TeknaErgazomenouListComponent.IsVMInitialized = false;
            }
            if (SizigoiErgazomenouListComponent is not null)
            {
                SizigoiErgazomenouListComponent.IsVMInitialized = false;
            }
            if (AllaErgazomenouListComponent is not null)
            {
                AllaErgazomenouListComponent.IsVMInitialized = false;
            }
        }
        else
        {

            var ergazomenos = await ErgazomenosHttpService.CreateErgazomenoProsopikouDetail(Model);
            // A null result keeps the entered data bound to the form, turns off the overlay and
            // stops here without navigating.
            if (ergazomenos is null)
            {
                IsLoading = false;
                StateHasChanged();
                return;
            }
            // Moves to the new employee's route, then reruns the full load by hand so the state
            // service, tabs and documents are built for the new id, which the route's parameter may
            // not hold yet.
            ErgazomenosId = ergazomenos.Id;
            // With forceLoad false the Blazor circuit and this component instance are kept. With
            // replace false a new history entry is added instead of overwriting the Create entry.
            NavManager.NavigateTo($"/m/Ergazomenos/{ergazomenos.Id}", false, false);
            // The rerun builds ReportsMenu, the lookup pairs and a new
            // MisthodosiaSymvaseisStateService for the new id, so the tabs that need a saved
            // employee can render.
            await OnInitializedAsync();
        }
        // Runs on both paths, so the state service takes the appointment and duty dates as they
        // are after the save.
        fillSymvasiStateService();
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// Handler for the family-status and member lists. The bool is not inspected; the handler only
    /// asks for a re-render.
    /// </summary>
    public void OnErgazomenosDtoStateChanged(bool rslt)
    {
        StateHasChanged();
    }

    /// <summary>
    /// Declared async void to match the void-returning OnSymvaseisChange event of the state
    /// service. It reloads the whole detail, not just the contracts, because a contract change can
    /// alter calculated records on the employee.
    /// </summary>
    public async void OnSymvaseisChanged(object sender, bool shouldCloseModal)
    {
        if (ErgazomenosId is not null)
        {
            //υπάρχει αλλαγή στον μισθό σύμβασης που μπορεί να έχει ως αποτέλεσμα να αλλάξουν οι εγγραφές υπολογισμού
            Model = await ErgazomenosHttpService.GetDetailById(ErgazomenosId.Value);
            // EditContext does not accept a null model, so the form is rebuilt only when the
            // reload returned an object.
            if (Model is not null)
            {
                _editContext = new EditContext(Model);
                _editContext.OnFieldChanged += ValidateModel;
            }
        }
        StateHasChanged();

    }

    #region Eggrafa

    /// <summary>
    /// Receives document changes from the member lists, the personal-documents list, the
    /// grade-decisions list, the full documents tab and the state service. It replaces the list
    /// reference in this component and in the service, so every tab renders the same data on the
    /// next render.
    /// </summary>
    public void OnEggrafaErgazomenouChanged(List<ErgazomenosEggrafoListDto> eggrafa)
    {
        EggrafaErgazomenouList = eggrafa;
        SymvaseisStateService.Eggrafa = EggrafaErgazomenouList;
        StateHasChanged();

    }
    /// <summary>
    /// Has the sender-and-list shape of the state service's OnEggrafaErgazomenouChange event and
    /// forwards to the one-argument overload.
    /// </summary>
    public void OnEggrafaErgazomenouChanged(object sender, List<ErgazomenosEggrafoListDto> eggrafa)
    {
        OnEggrafaErgazomenouChanged(eggrafa);
    }
    #endregion
    /// <summary>
    /// Validates the whole model, not just the changed field, so messages for every field refresh
    /// after each edit.
    /// </summary>
    void ValidateModel(object sender, FieldChangedEventArgs e)
    {
        _editContext.Validate();
    }

    /// <summary>
    /// Needs a non-null SymvaseisStateService and a loaded Model, so it is called only on paths
    /// where ErgazomenosId is set. It copies three values from Model into the service's view data,
    /// hands over the current document list and connects the service's two events to this page.
    /// </summary>
    private void fillSymvasiStateService()
    {
        SymvaseisStateService.ViewData.ImerominiaDiorismou = Model.ImerominiaDiorismou;
        SymvaseisStateService.ViewData.ImerominiaAnalipsisKathikontwn = Model.ImerominiaAnalipsisKathikontwn;
        SymvaseisStateService.ViewData.YpologismosMeImerominiaDiorismou = Model.YpologismosMeImerominiaDiorismou;
        SymvaseisStateService.Eggrafa = EggrafaErgazomenouList;
        SymvaseisStateService.OnEggrafaErgazomenouChange += OnEggrafaErgazomenouChanged;
        SymvaseisStateService.OnSymvaseisChange += OnSymvaseisChanged;
        StateHasChanged();
    }
    #region Fyema

    /// <summary>
    /// Finds the matching decision in the state service by Id and copies the edited fields onto it,
    /// instead of reloading the list. It then reruns CheckForErrorsMisthodosia so the payroll
    /// warnings reflect the change.
    /// </summary>
    private void UpdateStateWithApofasiKlimakiou(KlimakioApofasiDto klimakioApofasi)
    {
        KlimakioApofasiDto klimakioApofasiState = SymvaseisStateService.KlimakiaApofaseis.FirstOrDefault(ka => ka.Id == klimakioApofasi.Id);
        if(klimakioApofasiState is null)
        {
            //Συμβαίνει αν δεν ανατεθεί η απόφαση στο φύλλο κάποιου εργαζομένου, είτε αυτοτελής είτε κλιμάκων, και γίνει η καταχώρησή της
            //με έναν άλλο τρόπο, και επιστρέψει από το API χωρίς φύλλο. 

            return;
        }
        klimakioApofasiState.ChrisiStiMisthodosia = klimakioApofasi.ChrisiStiMisthodosia;
        klimakioApofasiState.ApofasiArithmos = klimakioApofasi.ApofasiArithmos;
        klimakioApofasiState.ImerominiaApofasis = klimakioApofasi.ImerominiaApofasis;
        klimakioApofasiState.LogosApoktisis = klimakioApofasi.LogosApoktisis;
        klimakioApofasiState.ProtokolloArithmos = klimakioApofasi.ProtokolloArithmos;
        klimakioApofasiState.ProtokolloImerominia = klimakioApofasi.ProtokolloImerominia;
        klimakioApofasiState.ProtokolloIsAuto = klimakioApofasi.ProtokolloIsAuto;
        SymvaseisStateService.CheckForErrorsMisthodosia();
        StateHasChanged();

    }
    #endregion

    /// <summary>
    /// Only the Apochorisas status gives the red header. Any other status, including null while
    /// Model is empty or missing, gives the gradient header.
    /// </summary>
    private string KatastasiErgazomenouToBgColor(KatastasiErgazomenou? katastasiErgazomenou)
    {
        return katastasiErgazomenou == KatastasiErgazomenou.Apochorisas ? "bg-danger" : "gradient-header";
    }

    /// <summary>
    /// Goes back to the employee list route without a full page reload.
    /// </summary>
    private void NavigateBack()
    {
        NavManager.NavigateTo("/m/ergazomenoi", false, false);

    }

    /// <summary>
    /// Opens the modal first and fills its lists as the requests complete. A new request object is
    /// created each time, so earlier choices are dropped. When any departures exist, the first one
    /// returned is preselected as ApochorisiId.
    /// </summary>
    private async Task OnDiakopiMisthodosiasReportClicked()
    {
        if (ErgazomenosId is null)
        {
            _toaster.Error("Το ErgazomenosId είναι null.");
        }
        IsDiakopiMisthodosiasReportModalOpen = true;
        this.DiakopiMisthodosiasFormRequest = new DiakopiMisthodosiasFormRequest()
        {
            ErgazomenosId = ErgazomenosId
        };
        // Starts as an empty request. It then gets one filter on the employee id and one sort on
        // creation time.
        SubsetRequest subsetRequest = new SubsetRequest()
        {
        };
        FilterHelper.SetFilter(subsetRequest, nameof(ErgazomenosApochorisiDto.ErgazomenosId), ErgazomenosId?.ToString());
        subsetRequest.Sorts.Add(new PropertySort(nameof(FenraRo.Core.Domain.Auditing.IHasCreationTime.CreationTime), true));
        Subset<ErgazomenosApochorisiDto> subset = await ErgazomenosApochorisiHttpService.GetFullSubset(subsetRequest);

        ApochoriseisErgazomenou = subset?.Data?.ToList() ?? new List<ErgazomenosApochorisiDto>();
        if (ApochoriseisErgazomenou.Any())
        {
            DiakopiMisthodosiasFormRequest.ApochorisiId = ApochoriseisErgazomenou.First().Id;
        }
        // Loads the employee's payroll calculations as id/description pairs for the second combo
        // box. No calculation is preselected.
        YpologismoiErgIdsMePerigrafi = await PairsHttpService.GetYpologismoiErgIdsMePerigrafiPairs(ErgazomenosId.Value);



    }

    /// <summary>
    /// Adds the departure returned by ApochorisiDetail unless an entry with the same Id is already
    /// listed, and selects it. Switching back to the selection form then shows the print button,
    /// because the list is no longer empty.
    /// </summary>
    private void OnApochorisiCreated(ErgazomenosApochorisiDto dto)
    {
        if (!ApochoriseisErgazomenou.Any(a => a.Id == dto.Id))
        {
            ApochoriseisErgazomenou.Insert(0, dto);
        }
        DiakopiMisthodosiasFormRequest.ApochorisiId = dto.Id;
        IsCreateApochorisiView = false;
    }

    /// <summary>
    /// The form values come from GetFilterValuesDictionaryFromSelf, so they match the combo box
    /// selections at the moment of the click. The GUID gives each submission its own form name.
    /// </summary>
    private async Task OnSubmitReportDiakopiMisthodosiasClicked()
    {
        Dictionary<string, object> formData = DiakopiMisthodosiasFormRequest.GetFilterValuesDictionaryFromSelf();
        await _jSRuntime.InvokeVoidAsync("taldevelBlazor.createFormAndPost", $"diakopiMisthodosias-{Guid.NewGuid()}",
            $"/MisthodosiaViewReports/DiakopiMisthodosiasReport", formData, true);

    }

    /// <summary>
    /// Opens the expiry modal when the last active contract has no end date, or when its end date
    /// is today or later. For example, an Eos equal to today opens it, while an Eos of yesterday
    /// shows the info toast. Only the date parts are compared, so the time of day plays no part.
    /// </summary>
    private void OnLiksiSimvasis()
    {
        if (SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos is null || (SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos is not null && SymvaseisStateService.TeleutaiaEnergiSymvasi.Eos.Value.Date >= DateTime.Now.Date))
        {
            TitleModalLixisSimvasis = "Ενέργειες λήξης σύμβασης";
            IsLiksiSimvasis = true;
            IsLiksiModalOpen = true;
        }
        else
        {
            _toaster.Info("Δεν έχετε ενεργή σύμβαση για να τη λήξετε. Η τελευταία σύμβαση έχει συμπληρωμένο το 'Εως'.");
        }
    }
    /// <summary>
    /// Opens the same modal in extension mode. Unlike expiry, it makes no check on the end date of
    /// the last contract.
    /// </summary>
    private void OnParatasiSimvasis()
    {
        TitleModalLixisSimvasis = "Ενέργειες παράτασης σύμβασης";
        IsLiksiSimvasis = false;
        IsLiksiModalOpen = true;
    }

    /// <summary>
    /// Sends a request for this employee alone, with ImerominiaElegxou set to the current time,
    /// limited to the contract type of the last active contract in the state service.
    /// </summary>
    private async Task OnEnimerosiPosonSymvasisErganiClicked()
    {
       
        EnimerosiSymvasiErganiRequestDto enimerosiSymvasiErganiRequestDto = new EnimerosiSymvasiErganiRequestDto()
        {
            ErgazomenoiIds = new List<int>() {Model.Id},
            ImerominiaElegxou = DateTime.Now,
            EidosSymvasisId = new List<int>() { SymvaseisStateService.TeleutaiaEnergiSymvasi.EidosSymvasisId }
        };
        await SymvasiHttpService.EnimerosiPosonSymvasisErgani(enimerosiSymvasiErganiRequestDto);
    
    }

    /// <summary>
    /// On the next render the report modal shows the departure creation form instead of the
    /// selection form.
    /// </summary>
    private void OnShowCreateApochorisiClicked()
    {
        IsCreateApochorisiView = true;
    }
    /// <summary>
    /// Detaches the field-change handler from the current EditContext and the document handler from
    /// the state service. Both are checked for null because either may not exist yet, and the
    /// create route never builds the service.
    /// </summary>
    public void Dispose()
    {
        if(_editContext is not null)
        {
            _editContext.OnFieldChanged -= ValidateModel;
        }
        if (SymvaseisStateService is not null)
        {
            SymvaseisStateService.OnEggrafaErgazomenouChange -= OnEggrafaErgazomenouChanged;
        }
    }

    #region Render

    /// <summary>
    /// The render tree is written by hand. Each call site has its own fixed sequence number, so
    /// Blazor's diff can match frames between renders. A new element needs a fresh unused number
    /// placed in source order; renumbering existing calls changes how old and new frames are
    /// matched. Layout order: page title, card with header, loader, form, then the two modals
    /// outside the card.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sets the browser tab title to the surname followed by the first name.
        if (Model is not null)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddContent(2, Model.Eponimo);
                titleBuilder.AddContent(3, " ");
                titleBuilder.AddContent(4, Model.Onoma);
            }));
            builder.CloseComponent();
        }
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card");
        builder.OpenElement(7, "div");
        // Model?.Katastasi keeps the header rendering even when Model is null after a reload.
        builder.AddAttribute(8, "class", "card-header d-flex align-items-center py-1 " + KatastasiErgazomenouToBgColor(Model?.Katastasi));
        builder.OpenElement(9, "button");
        builder.AddAttribute(10, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(11, "type", "button");
        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => NavigateBack()));
        builder.AddMarkupContent(13, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.OpenElement(15, "h4");
        builder.AddAttribute(16, "class", "card-title mr-auto my-auto");
        if (ErgazomenosId is null)
        {
            builder.AddMarkupContent(17, "<i class=\"ft-home mr-1\"></i> ");
            builder.AddMarkupContent(18, "<span>Δημιουργία</span>");
        }
        else
        {
            builder.OpenElement(19, "span");
            builder.AddMarkupContent(20, "Επεξεργασία : ");
            builder.AddContent(21, Model?.Onoma);
            builder.AddContent(22, " ");
            builder.AddContent(23, Model?.Eponimo);
            builder.CloseElement();
        }
        builder.CloseElement();
        // Lifted comparison: a null ErgazomenosId is also different from 0, so the print menu
        // renders on the create route as well.
        if (ErgazomenosId != 0)
        {
            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "d-flex align-items-center");
            builder.OpenComponent<TelerikMenu<ReportMenuItem>>(26);
            builder.AddAttribute(27, "Data", ReportsMenu);
            builder.AddAttribute(28, "Class", "btn btn-outline-light btn-sm mb-0 p-0 mr-1 text-uppercase");
            builder.AddAttribute(29, "ItemsField", "SubSectionList");
            // Every menu item, top-level and child, is drawn by BuildReportMenuItem.
            builder.AddAttribute(30, "ItemTemplate", (RenderFragment<ReportMenuItem>)(item => itemBuilder => BuildReportMenuItem(itemBuilder, item)));
            builder.CloseComponent();
            builder.CloseElement();
            // The link to the personnel view and the actions split button need an existing id and
            // a user whose role is Admin or MisthodosiaAdmin.
            if (ErgazomenosId is not null && AppStateSrv?.User is not null
                && (AppStateSrv.User.Role == AppRole.Admin || AppStateSrv.User.Role == AppRole.MisthodosiaAdmin))
            {
                builder.OpenElement(42, "a");
                builder.AddAttribute(43, "class", "btn btn-primary btn-sm m-0");
                builder.AddAttribute(44, "href", $"/Ergazomenos/{ErgazomenosId}");
                builder.AddMarkupContent(45, "Προβολή Καρτέλας Υπαλλήλου στο Προσωπικό");
                builder.CloseElement();
                builder.OpenComponent<TelerikSplitButton>(46);
                builder.AddAttribute(47, "Class", "ml-2");
                builder.AddAttribute(48, "SplitButtonContent", (RenderFragment)(contentBuilder => contentBuilder.AddMarkupContent(49, "Ενέργειες")));
                builder.AddAttribute(50, "SplitButtonItems", (RenderFragment)(itemsBuilder =>
                {
                    itemsBuilder.OpenComponent<SplitButtonItem>(51);
                    // The callback wraps the async method directly, so the Ergani request is
                    // awaited by the event callback.
                    itemsBuilder.AddAttribute(52, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEnimerosiPosonSymvasisErganiClicked));
                    itemsBuilder.AddAttribute(53, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(54, "Ενημέρωση Ποσών Σύμβασης Εργάνη")));
                    itemsBuilder.CloseComponent();
                    itemsBuilder.OpenComponent<SplitButtonItem>(56);
                    itemsBuilder.AddAttribute(57, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnLiksiSimvasis()));
                    itemsBuilder.AddAttribute(58, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(59, " Λήξη σύμβασης")));
                    itemsBuilder.CloseComponent();
                    itemsBuilder.OpenComponent<SplitButtonItem>(61);
                    itemsBuilder.AddAttribute(62, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnParatasiSimvasis()));
                    itemsBuilder.AddAttribute(63, "ChildContent", (RenderFragment)(textBuilder => textBuilder.AddMarkupContent(64, " Παράταση σύμβασης")));
                    itemsBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }
        builder.CloseElement();
        builder.OpenComponent<EgLoader>(66);
        builder.AddAttribute(67, "IsLoading", IsLoading);
        builder.CloseComponent();
        // _editContext is null only until OnInitializedAsync reaches the point where it creates
        // it, so the form is skipped while the first loads run.
        if (_editContext is not null)
        {
            builder.OpenComponent<EditForm>(68);
            builder.AddAttribute(69, "EditContext", _editContext);
            builder.AddAttribute(70, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
            {
                formBuilder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<ErgazomenosProsopikoValidator>>(71);
                formBuilder.CloseComponent();
                if (Model is not null)
                {
                    formBuilder.OpenComponent<TelerikTabStrip>(72);
                    formBuilder.AddAttribute(73, "ActiveTabIndex", ActiveTab);
                    // The tab index is bound in two directions through a value and a changed
                    // callback, which keeps ActiveTab current.
                    formBuilder.AddAttribute(74, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, (int value) => { ActiveTab = value; }));
                    formBuilder.AddAttribute(75, "ChildContent", (RenderFragment)BuildTabs);
                    formBuilder.CloseComponent();
                }
                // The button has type button, so clicking it does not submit the EditForm. Saving
                // runs through OnSaveClicked, which does its own validation.
                formBuilder.OpenElement(219, "div");
                formBuilder.AddAttribute(220, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
                formBuilder.OpenElement(221, "button");
                formBuilder.AddAttribute(222, "class", "btn btn-primary mr-1 px-3");
                formBuilder.AddAttribute(223, "type", "button");
                formBuilder.AddAttribute(224, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                formBuilder.AddMarkupContent(225, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
                formBuilder.CloseElement();
                formBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }
        builder.CloseElement();

        // Both modals are added on every render and shown or hidden through IsOpen. ModalClosed
        // only resets the matching flag.
        builder.OpenComponent<Modal>(227);
        builder.AddAttribute(228, "WindowSize", "lg");
        builder.AddAttribute(229, "Title", "Επιλογή Παραμέτρων Εκτύπωσης");
        builder.AddAttribute(230, "IsOpen", IsDiakopiMisthodosiasReportModalOpen);
        builder.AddAttribute(231, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsDiakopiMisthodosiasReportModalOpen = false; }));
        builder.AddAttribute(232, "ChildContent", (RenderFragment)BuildDiakopiMisthodosiasModalContent);
        builder.CloseComponent();

        // Its content gives LiksiParatasiSimvasis the current mode and Model.Id. Cancelling inside
        // that component closes the modal.
        builder.OpenComponent<Modal>(286);
        builder.AddAttribute(287, "WindowSize", "md");
        builder.AddAttribute(288, "Title", TitleModalLixisSimvasis);
        builder.AddAttribute(289, "IsOpen", IsLiksiModalOpen);
        builder.AddAttribute(290, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsLiksiModalOpen = false; }));
        builder.AddAttribute(291, "ChildContent", (RenderFragment)(modalBuilder =>
        {
            modalBuilder.OpenComponent<LiksiParatasiSimvasis>(292);
            modalBuilder.AddAttribute(293, "IsLiksiSimvasis", IsLiksiSimvasis);
            modalBuilder.AddAttribute(294, "ErgazomenosId", Model.Id);
            modalBuilder.AddAttribute(295, "OnCanceledClicked", EventCallback.Factory.Create(this, () => { IsLiksiModalOpen = false; }));
            modalBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders nothing for hidden items, and also nothing for items that are neither POST requests
    /// nor have a pre-send modal. A rendered button calls OnDiakopiMisthodosiasReportClicked
    /// whatever the item is. preventDefault and stopPropagation are turned on only when the item
    /// has a SubSectionList.
    /// </summary>
    private void BuildReportMenuItem(RenderTreeBuilder itemBuilder, ReportMenuItem item)
    {
        if (!item.IsVisible)
        {
            return;
        }
        // True when IsPostRequest is set, or when it is not set and PreSendModal has a value. For
        // example, an item with IsPostRequest false and no PreSendModal renders no button.
        if (item.IsPostRequest || !item.IsPostRequest && item.PreSendModal.HasValue)
        {
            itemBuilder.OpenElement(31, "button");
            itemBuilder.AddAttribute(32, "type", "button");
            itemBuilder.AddAttribute(33, "class", "btn btn-light text-primary mb-0 px-0 btn-sm");
            itemBuilder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDiakopiMisthodosiasReportClicked));
            itemBuilder.AddEventPreventDefaultAttribute(35, "onclick", item.SubSectionList != null);
            itemBuilder.AddEventStopPropagationAttribute(36, "onclick", item.SubSectionList != null);
            // A given IconClass gets mr-1 appended. Without one, a default print icon is used.
            if (!string.IsNullOrWhiteSpace(item.IconClass))
            {
                itemBuilder.OpenElement(37, "i");
                itemBuilder.AddAttribute(38, "class", item.IconClass + " mr-1");
                itemBuilder.CloseElement();
                itemBuilder.AddContent(39, item.Section);
            }
            else
            {
                itemBuilder.AddMarkupContent(40, "<i class=\"fas fa-print mr-1\"></i>");
                itemBuilder.AddContent(41, item.Section);
            }
            itemBuilder.CloseElement();
        }
    }

    /// <summary>
    /// The General and Contact tabs are added for every Model. The remaining tabs are added only
    /// for a saved employee. Tab content is built inside RenderFragments that read the fields when
    /// they run, so they always see the current Model and lists.
    /// </summary>
    private void BuildTabs(RenderTreeBuilder tabsBuilder)
    {
        tabsBuilder.OpenComponent<TabStripTab>(76);
        tabsBuilder.AddAttribute(77, "Title", "Γενικά");
        tabsBuilder.AddAttribute(78, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<ErgazomenosVasikaPedia>(79);
            tab.AddAttribute(80, "Model", Model);
            tab.AddAttribute(81, "Fyla", Fyla);
            tab.AddAttribute(82, "KatastaseisErgazomenou", KatastaseisErgazomenou);
            tab.AddAttribute(83, "TropoiLeitourgiasYpologismou", TropoiLeitourgiasYpologismou);
            tab.AddAttribute(84, "HrApp", HrApp.Misthodosia);
            tab.AddAttribute(85, "EidiTaftotitas", EidiTaftotitas);
            tab.AddAttribute(86, "AitiologiesApoxorisis", AitiologiesApoxorisis);
            tab.AddAttribute(87, "Doys", Doys);
            tab.AddAttribute(88, "FormEditContext", _editContext);
            tab.AddAttribute(89, "AppStateService", AppStateSrv);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(91);
        tabsBuilder.AddAttribute(92, "Title", "Επικοινωνία");
        tabsBuilder.AddAttribute(93, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<ErgazomenosEpikoinonia>(94);
            tab.AddAttribute(95, "Model", Model);
            tab.AddAttribute(96, "Chores", Chores);
            tab.AddAttribute(97, "Autodioikiseis", Autodioikiseis);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        // Ends tab creation for an unsaved employee, so none of the id-based lists below receives
        // a non-positive id.
        if (Model.Id <= 0)
        {
            return;
        }

        tabsBuilder.OpenComponent<TabStripTab>(98);
        tabsBuilder.AddAttribute(99, "Title", "Λογαριασμοί");
        tabsBuilder.AddAttribute(100, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<ErgazomenosLogariasmoiList>(101);
            tab.AddAttribute(102, "ErgazomenosId", Model.Id);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(103);
        tabsBuilder.AddAttribute(104, "Title", "Συμβάσεις");
        tabsBuilder.AddAttribute(105, "ChildContent", (RenderFragment)(tab =>
        {
            // The contracts list needs the state service and is left out when the service is
            // missing. The working-hours list still renders.
            if (SymvaseisStateService is not null)
            {
                tab.OpenElement(106, "section");
                tab.AddAttribute(107, "class", "ergazomenos-detail-section symvaseis-section mb-3");
                tab.OpenComponent<SymvaseisMisthodosiasList>(108);
                tab.AddAttribute(109, "HeaderTitle", "Συμβάσεις Εργαζομένου: " + Model.Eponimo + " " + Model.Onoma);
                tab.AddAttribute(110, "SymvaseisStateService", SymvaseisStateService);
                tab.CloseComponent();
                tab.CloseElement();
            }
            tab.OpenComponent<ErgazomenosOrariaList>(111);
            tab.AddAttribute(112, "ErgazomenosId", Model.Id);
            tab.AddAttribute(113, "HrApp", HrApp.Misthodosia);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(114);
        tabsBuilder.AddAttribute(115, "Title", "Οικογένεια");
        tabsBuilder.AddAttribute(116, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<OikogeneiakesKatastaseisList>(117);
            tab.AddAttribute(118, "ErgazomenosId", (int?)Model.Id);
            tab.AddAttribute(119, "InitialList", Model.OikogeneiakesKatastaseis);
            tab.AddAttribute(120, "OnEntityStateChanged", EventCallback.Factory.Create<bool>(this, OnErgazomenosDtoStateChanged));
            tab.CloseComponent();

            tab.OpenElement(122, "section");
            tab.AddAttribute(123, "class", "ergazomenos-detail-section oikogeneia-section mb-3");
            tab.OpenComponent<EggrafaWithTypeList>(124);
            tab.AddAttribute(125, "HeaderTitle", "Προσωπικά Έγγραφα");
            tab.AddAttribute(126, "ErgazomenosId", Model.Id);
            tab.AddAttribute(127, "DmsDomainTypeId", (int?)Model.Id);
            tab.AddAttribute(128, "DmsDomainTypeName", ProsopikoDmsDomainTypes.ProsopikaEggrafaErgazomenou.Name);
            tab.AddAttribute(129, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.ProsopikaEggrafaErgazomenou.Name);
            // Only documents whose DmsDomainType is the personal-documents type reach this list.
            // The filter runs again on every render.
            tab.AddAttribute(130, "Eggrafa", EggrafaErgazomenouList.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.ProsopikaEggrafaErgazomenou.Name).ToList());
            tab.AddAttribute(131, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
            tab.AddAttribute(132, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) => OnEggrafaErgazomenouChanged(lst)));
            tab.CloseComponent();
            tab.CloseElement();

            // One builder method serves the three member lists, one per EidosMelous. Each list
            // opens its own region at a separate outer sequence, so their frames stay apart.
            BuildMeloiErgazomenouList(tab, 134, EidosMelous.Tekno, component => TeknaErgazomenouListComponent = component);
            BuildMeloiErgazomenouList(tab, 146, EidosMelous.Sizigos, component => SizigoiErgazomenouListComponent = component);
            BuildMeloiErgazomenouList(tab, 158, EidosMelous.Allo, component => AllaErgazomenouListComponent = component);
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(169);
        tabsBuilder.AddAttribute(170, "Title", "Στοιχεία Μισθοδοσίας");
        tabsBuilder.AddAttribute(171, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<ErgazomenosStoixeiaMisthodosias>(172);
            tab.AddAttribute(173, "SymvaseisStateService", SymvaseisStateService);
            // Passes the employee's departure date as the end date the payroll-data tab works
            // with.
            tab.AddAttribute(174, "ImerominiaLiksisErgazomenou", Model?.ImerominiaApoxorisis);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(175);
        tabsBuilder.AddAttribute(176, "Title", "Υπολογισμένες Μισθοδοσίες");
        tabsBuilder.AddAttribute(177, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>>(178);
            // Lists only this employee's calculations that are in the Oristikopoiimeni state.
            tab.AddAttribute(179, "Katastasi", (KatastasiYpologismouMisthodosias?)KatastasiYpologismouMisthodosias.Oristikopoiimeni);
            tab.AddAttribute(180, "Mode", YpologismosMisthodosiasErgazomenoiListMode.MisthodosiesErgazomenou);
            tab.AddAttribute(181, "ErgazomenosId", (int?)Model.Id);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(182);
        // A custom header adds a warning icon when the state service reports decisions that are
        // not activated. The ?? false keeps the header working while the service is null.
        tabsBuilder.AddAttribute(183, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenElement(184, "div");
            header.AddMarkupContent(185, "Μισθολογικά Κλιμάκια\r\n");
            if (SymvaseisStateService?.HasMiEnergopoiimenesApoFaseisKlimakiou ?? false)
            {
                header.AddMarkupContent(186, "<i class=\"fas fa-exclamation-circle fa-lg text-warning\"></i>");
            }
            header.CloseElement();
        }));
        tabsBuilder.AddAttribute(187, "Content", (RenderFragment)(tab =>
        {
            tab.OpenComponent<ApofaseisKlimakionList>(188);
            tab.AddAttribute(189, "ErgazomenosId", (int?)Model.Id);
            tab.AddAttribute(190, "IsInMisthodosia", true);
            tab.AddAttribute(191, "CanMisthodosiaEditApofaseis", CanMisthodosiaEditApofaseis);
            // Edits made in the list come back through OnApofasiUpdated and update the state
            // service in place, without a reload.
            tab.AddAttribute(192, "HasMiEnergopoiimenesApoFaseisKlimakiou", SymvaseisStateService.HasMiEnergopoiimenesApoFaseisKlimakiou);
            tab.AddAttribute(193, "OnApofasiUpdated", EventCallback.Factory.Create<KlimakioApofasiDto>(this, (KlimakioApofasiDto apofasi) => UpdateStateWithApofasiKlimakiou(apofasi)));
            tab.AddAttribute(194, "OnEggrafaErgazomenouChanged", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) => OnEggrafaErgazomenouChanged(lst)));
            // Passes the state service's document list, which OnEggrafaErgazomenouChanged keeps
            // pointing at the same instance as EggrafaErgazomenouList.
            tab.AddAttribute(195, "Eggrafa", SymvaseisStateService.Eggrafa);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(196);
        tabsBuilder.AddAttribute(197, "Title", "Δάνεια / Προκαταβολές");
        tabsBuilder.AddAttribute(198, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<DaneioList>(199);
            tab.AddAttribute(200, "ErgazomenosId", Model.Id);
            tab.CloseComponent();
            tab.OpenComponent<ProkatavolesList>(202);
            tab.AddAttribute(203, "ErgazomenosId", Model.Id);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(204);
        tabsBuilder.AddAttribute(205, "Title", "Αναδρομικά");
        tabsBuilder.AddAttribute(206, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<AnadromikaErgazomenoiGroupedSynola>(207);
            tab.AddAttribute(208, "ErgazomenosId", Model.Id);
            tab.CloseComponent();
        }));
        tabsBuilder.CloseComponent();

        tabsBuilder.OpenComponent<TabStripTab>(209);
        tabsBuilder.AddAttribute(210, "Title", "Έγγραφα");
        tabsBuilder.AddAttribute(211, "ChildContent", (RenderFragment)(tab =>
        {
            // Repeats the Id > 0 check already made before these tabs were added.
            if (Model.Id > 0)
            {
                tab.OpenComponent<EggrafaFullList>(212);
                tab.AddAttribute(213, "Eggrafa", EggrafaErgazomenouList);
                tab.AddAttribute(214, "ErgazomenosId", Model.Id);
                tab.AddAttribute(215, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.PlirisProvoli);
                tab.AddAttribute(216, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) => OnEggrafaErgazomenouChanged(lst)));
                tab.AddAttribute(217, "ErgazomenoiEggrafaHttpService", ErgazomenoiEggrafaHttpService);
                tab.AddAttribute(218, "IsMisthodosiaView", true);
                tab.CloseComponent();
            }
        }));
        tabsBuilder.CloseComponent();
    }

    /// <summary>
    /// OpenRegion gives the inner frames their own sequence space, so the numbers 0 to 10 used here
    /// do not clash across the three calls. Every list receives the full Model.Meloi along with its
    /// EidosMelous. The captured reference goes to the caller's setter, which stores it in the
    /// matching field.
    /// </summary>
    private void BuildMeloiErgazomenouList(RenderTreeBuilder builder, int sequence, EidosMelous eidosMelous, Action<MeloiErgazomenouList> captureReference)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<MeloiErgazomenouList>(0);
        builder.AddAttribute(1, "ErgazomenosId", (int?)Model.Id);
        builder.AddAttribute(2, "EidosMelous", eidosMelous);
        builder.AddAttribute(3, "InitialList", Model.Meloi);
        builder.AddAttribute(4, "EidiTaftotitas", EidiTaftotitas);
        builder.AddAttribute(5, "Fyla", Fyla);
        builder.AddAttribute(6, "Chores", Chores);
        builder.AddAttribute(7, "OnEntityStateChanged", EventCallback.Factory.Create<bool>(this, OnErgazomenosDtoStateChanged));
        builder.AddAttribute(8, "Eggrafa", EggrafaErgazomenouList);
        builder.AddAttribute(9, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) => OnEggrafaErgazomenouChanged(lst)));
        builder.AddComponentReferenceCapture(10, reference => captureReference((MeloiErgazomenouList)reference));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Shows either the departure creation form or the selection form. The selection form binds
    /// both combo boxes to the request object and warns when no departure exists. It shows Print
    /// only when at least one departure is listed; otherwise the button switches to the create
    /// form.
    /// </summary>
    private void BuildDiakopiMisthodosiasModalContent(RenderTreeBuilder modalBuilder)
    {
        if (IsCreateApochorisiView)
        {
            modalBuilder.OpenComponent<ApochorisiDetail>(233);
            modalBuilder.AddAttribute(234, "ErgazomenosId", Model.Id);
            modalBuilder.AddAttribute(235, "OnCompleted", EventCallback.Factory.Create<ErgazomenosApochorisiDto>(this, OnApochorisiCreated));
            modalBuilder.CloseComponent();
            return;
        }
        modalBuilder.OpenElement(236, "div");
        modalBuilder.AddAttribute(237, "class", "form-body");
        modalBuilder.OpenElement(238, "div");
        modalBuilder.AddAttribute(239, "class", "row");
        modalBuilder.OpenElement(240, "div");
        modalBuilder.AddAttribute(241, "class", "form-group col-md-12");
        modalBuilder.AddMarkupContent(242, "<label>Αποχώρηση</label>");
        modalBuilder.OpenComponent<TelerikComboBox<ErgazomenosApochorisiDto, int?>>(243);
        modalBuilder.AddAttribute(244, "Class", "w-100");
        modalBuilder.AddAttribute(245, "FilterOperator", StringFilterOperator.Contains);
        modalBuilder.AddAttribute(246, "Data", ApochoriseisErgazomenou);
        modalBuilder.AddAttribute(247, "ValueField", "Id");
        modalBuilder.AddAttribute(248, "TextField", "FullDescription");
        modalBuilder.AddAttribute(249, "Placeholder", "Επιλογή...");
        modalBuilder.AddAttribute(250, "Filterable", true);
        modalBuilder.AddAttribute(251, "ShowClearButton", true);
        modalBuilder.AddAttribute(252, "Value", DiakopiMisthodosiasFormRequest.ApochorisiId);
        modalBuilder.AddAttribute(253, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { DiakopiMisthodosiasFormRequest.ApochorisiId = value; }));
        // ValueExpression tells the combo box which property it edits. It is supplied by hand
        // because Value and ValueChanged are set separately instead of through @bind-Value.
        modalBuilder.AddAttribute(254, "ValueExpression", (Expression<Func<int?>>)(() => DiakopiMisthodosiasFormRequest.ApochorisiId));
        modalBuilder.CloseComponent();
        modalBuilder.CloseElement();
        // The warning appears both for a null list and for an empty one.
        if (ApochoriseisErgazomenou is null || !ApochoriseisErgazomenou.Any())
        {
            modalBuilder.AddMarkupContent(255, "<div class=\"alert alert-warning d-flex align-items-center col-12 mt-2\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>\r\n                        <span>\r\n                            Δεν υπάρχει αποχώρηση για αυτόν τον Εργαζόμενο. Πρέπει να επιλεγεί σχετική αποχώρηση για να προχωρήσετε\r\n                        </span></div>");
        }
        modalBuilder.AddMarkupContent(256, "<div class=\"form-group col-md-12\"><div class=\"alert alert-info\">\r\n                        Μπορείτε να επιλέξετε απο τις Μισθοδοσίες του Εργαζομένου αυτή την οποία θα βασιστεί η εκτύπωση, είτε να μην επιλέξετε Μισθοδοσία και η εκτύπωση να βασιστεί σε έναν πρόχειρο υπολογισμό στον μήνα λήξης της Σύμβασης.\r\n                    </div></div>");
        modalBuilder.OpenElement(257, "div");
        modalBuilder.AddAttribute(258, "class", "form-group col-md-12");
        modalBuilder.AddMarkupContent(259, "<label>Επιλογή Τελευταίας Μισθοδωτικής Κατάστασης Εργαζομένου</label>");
        modalBuilder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(260);
        modalBuilder.AddAttribute(261, "Class", "w-100");
        modalBuilder.AddAttribute(262, "FilterOperator", StringFilterOperator.Contains);
        modalBuilder.AddAttribute(263, "Data", YpologismoiErgIdsMePerigrafi);
        modalBuilder.AddAttribute(264, "ValueField", "Key");
        modalBuilder.AddAttribute(265, "TextField", "Value");
        modalBuilder.AddAttribute(266, "Placeholder", "Επιλογή...");
        modalBuilder.AddAttribute(267, "Filterable", true);
        modalBuilder.AddAttribute(268, "ShowClearButton", true);
        // Value and ValueChanged read and write the same request property, so whatever is chosen
        // here goes into the posted form.
        modalBuilder.AddAttribute(269, "Value", DiakopiMisthodosiasFormRequest.YpologismosMisthodosiasErgazomenosId);
        modalBuilder.AddAttribute(270, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => { DiakopiMisthodosiasFormRequest.YpologismosMisthodosiasErgazomenosId = value; }));
        modalBuilder.AddAttribute(271, "ValueExpression", (Expression<Func<int?>>)(() => DiakopiMisthodosiasFormRequest.YpologismosMisthodosiasErgazomenosId));
        modalBuilder.CloseComponent();
        modalBuilder.CloseElement();
        modalBuilder.CloseElement();
        modalBuilder.CloseElement();
        modalBuilder.OpenElement(273, "div");
        modalBuilder.AddAttribute(274, "class", "form-actions py-1 d-flex align-items-center justify-content-center");
        // Same test as the warning above, with null counted as empty.
        if (ApochoriseisErgazomenou?.Any() ?? false)
        {
            modalBuilder.OpenElement(275, "button");
            modalBuilder.AddAttribute(276, "class", "btn btn-primary mb-0 text-uppercase");
            modalBuilder.AddAttribute(277, "type", "button");
            modalBuilder.AddAttribute(278, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmitReportDiakopiMisthodosiasClicked));
            modalBuilder.AddMarkupContent(279, "<i class=\"fas fa-print mr-1\"></i>Εκτύπωση");
            modalBuilder.CloseElement();
        }
        else
        {
            // With no departure listed, this button replaces Print and opens the create form,
            // whose completion callback adds and selects the new departure.
            modalBuilder.OpenElement(280, "button");
            modalBuilder.AddAttribute(281, "class", "btn btn-primary mb-0 text-uppercase");
            modalBuilder.AddAttribute(282, "type", "button");
            modalBuilder.AddAttribute(283, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnShowCreateApochorisiClicked()));
            modalBuilder.AddMarkupContent(284, "<i class=\"fas fa-plus mr-1\"></i> Δημιουργία Αποχώρησης");
            modalBuilder.CloseElement();
        }
        modalBuilder.CloseElement();
    }
    #endregion
}
