/*
 * A Blazor page that creates or edits one statement held in Model (a KatastasiFmyDto). It loads
 * and saves through KatastasiFmyHttpService, and it starts runs and bulk email sends through
 * MisthodosiaSignalrService, whose progress events come back through two SignalR groups.
 * OnInitializedAsync fills the lookup lists, then loads the statement or builds a new one, joins
 * the groups only for a saved statement, and last seeds the four filter selections from Model.
 * Model.KatastasiYpologismou picks the header colour and the footer buttons. YpologismosProgress
 * being non-null marks a tracked run and hides the data tabs.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy;

/// <summary>
/// Of the two routes, only the one with an id binds KatastasisFmyId; the Create route leaves it
/// null. Throughout the class, KatastasisFmyId.HasValue is the switch between create and edit
/// behaviour.
/// </summary>
[Authorize]
[Route("/m/KatastaseisFmy/Create")]
[Route("/m/KatastaseisFmy/{KatastasisFmyId:int}/")]
[Layout(typeof(LayoutChooser))]
public class KatastasiFmyDetail:ComponentBase, IAsyncDisposable
{
    #region Injections

    /// <summary>
    /// Null on the Create route. On the edit route it comes from the URL, and after a first save
    /// OnSaveClicked assigns it the new Model.Id.
    /// </summary>
    [Parameter]
    public int? KatastasisFmyId { get; set; }

    [Inject]
    public KatastasiFmyHttpService KatastasiFmyHttpService { get; set; }

    [Inject]
    public ErgodotisHttpService ErgodotisHttpService { get; set; }
    
    [Inject]
    public NavigationManager NavManager { get; set; }

    [Inject]
    public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
    
    [Inject]
    public PairsMisthodosiaHttpService PairsHttpService { get; set; }

    #endregion
    #region Properties

    /// <summary>
    /// Only SelectedErgodotisId is read, and only when a new statement is built, to prefill the
    /// employer; 0 means no employer is selected.
    /// </summary>
    [Inject]
    public IAppStateService _appStateSrv { get; set; }

    /// <summary>
    /// Passed to EgLoader on every render. It is raised while the page initialises, while
    /// OnSaveClicked runs and while the error list is fetched.
    /// </summary>
    public bool IsLoading { get; set; } = false;
    /// <summary>
    /// Set to true only by OnYpologismosProgressed, when an event reports completion.
    /// </summary>
    public bool IsYpologismeno { get; set; } = false;
    /// <summary>
    /// Controls the ConfirmationDialog's Visible flag. OnApostoliEmailsClicked sets it; confirming
    /// or cancelling clears it.
    /// </summary>
    public bool IsVevaiosiSendEmailConfirmationModalOpen { get; set; } = false;
    /// <summary>
    /// The progress modal is rendered only while this is true. Confirming a send opens it, a
    /// progress event with Started reopens it after it was closed, and the modal's ModalClosed
    /// callback clears it.
    /// </summary>
    public bool IsVevaiosiSendEmailProgressModalOpen { get; set; } = false;
    /// <summary>
    /// Latest email-progress payload, handed unchanged to SendEmailsProgress; it stays null until
    /// the first event arrives.
    /// </summary>
    public SendEmailProgressDto SendEmailProgressDto { get; set; } 
    /// <summary>
    /// Null means the send covers the whole statement. A value adds an ErgazomenosId filter, so the
    /// send covers that one employee only.
    /// </summary>
    public int? ErgazomenosIdToSendEmail { get; set; } = null;
    /// <summary>
    /// Null until LoadKatastasiFmy assigns it, which is why BuildRenderTree guards every Model
    /// read. Id 0 means the statement has not been saved yet.
    /// </summary>
    public KatastasiFmyDto Model { get; set; }
    /// <summary>
    /// Null hides the errors grid. It is cleared at the start of each fetch and when a run
    /// completes, so an old list is not shown against new results.
    /// </summary>
    public List<FmySfalma> Sfalmata { get; set; }
    /// <summary>
    /// Shown in the totals tab. It is refreshed after loading and after a run completes; a null
    /// result from the service keeps the previous totals.
    /// </summary>
    public List<SynolaTypouApodoxonFmyDto> SynolaTyponApodoxon { get; set; }
    public List<EidosSymvasisDto> EidiSymvasis { get; set; }
    /// <summary>
    /// EidiSymvasis without the entries flagged EksaireitaiApoFmy. Both contract-type multiselects
    /// draw from this list, so a flagged type cannot be picked in either of them.
    /// </summary>
    public List<EidosSymvasisDto> FilteredEidiSymvasis { get; set; }
    public List<Pair<int, string>> EidiMisthodosias { get; set; }
    /// <summary>
    /// Built from the enum's descriptions; the combo boxes use Key as the value and Value as the
    /// shown text.
    /// </summary>
    public List<Pair<int, string>> EidiArcheiouFmy { get; set; }
    public List<Pair<int, string>> PeriodoiKatastasisFmy { get; set; }
    public List<Pair<int, string>> Ergodotes { get; set; }
    /// <summary>
    /// Null when no run is being tracked. OnYpologismosClicked sets a placeholder, each progress
    /// event replaces it, and completion sets it back to null. While it is non-null the four data
    /// tabs are hidden.
    /// </summary>
    public YpologismosProgressDto YpologismosProgress { get; set; } = null;
    /// <summary>
    /// Only the Month part is used; LoadKatastasiFmy builds it in year 1, and the picker shows it
    /// with the "MMMM" format.
    /// </summary>
    public DateTime? SelectedMonth { get; set; }
    /// <summary>
    /// Defaults to the current date, so a new statement saves with the current year unless the user
    /// picks another; only Year is copied into Model.Etos.
    /// </summary>
    public DateTime? SelectedYear { get; set; } = DateTime.Now;
    /// <summary>
    /// Integer percentage of employees processed; the integer division truncates, for example 7 of
    /// 30 gives 700 / 30 = 23. A total of zero or less returns 0, so no division by zero occurs. It
    /// is read only inside the progress block, which renders only when YpologismosProgress is
    /// non-null.
    /// </summary>
    public  int ProgressBarValue
    {
        get
        {
            if (YpologismosProgress.SynoloErgazomenon <= 0)
            {
                return 0;
            }
            
            return YpologismosProgress.YpologismenoiErgazomenoi * 100 / YpologismosProgress.SynoloErgazomenon;
        }
    }
    /// <summary>
    /// A new list is built on every read, so IsVisible reflects KatastasisFmyId at each render; the
    /// single item appears only for a saved statement. Its click calls OnApostoliEmailsClicked with
    /// no id, which means a send for the whole statement.
    /// </summary>
    private List<ActionMenuItem> Actions
    {
        get
        {
            return new List<ActionMenuItem>()
            {
                new ActionMenuItem()
                {
                    Section = "Αποστολή Email Βεβαιώσεις ΦΜΥ",
                    IsVisible = KatastasisFmyId.HasValue,
                    OnItemClicked = o => OnApostoliEmailsClicked()
                },
            };
        }
    }
    #endregion
    
    #region Component Lifecycle

    /// <summary>
    /// The order matters: the lookup lists are ready before the first full render, and
    /// _InitializeFilters runs only after LoadKatastasiFmy has produced a Model. Its setters both
    /// read and write Model, so calling it earlier would dereference null.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        EidiArcheiouFmy = EnumHelper.GetDescriptionsList<EidosArcheiouFmy>();
        PeriodoiKatastasisFmy = EnumHelper.GetDescriptionsList<PeriodosKatastasisFmy>();
        EidiMisthodosias = await PairsHttpService.GetEidiMistodosiasAsync();
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisCached();
        // Removes the contract types flagged EksaireitaiApoFmy, so neither multiselect offers
        // them.
        FilteredEidiSymvasis = EidiSymvasis.Where(es=> !es.EksaireitaiApoFmy).ToList();
        
        IsLoading = true;
        
        await LoadKatastasiFmy();
        // A new statement (Id 0) joins no groups here. OnSaveClicked joins them once the statement
        // has been created and has a real id.
        if (Model.Id > 0)
        {
            await registerToSignalR();    
        }
        
        _InitializeFilters();
        
        IsLoading = false;
    }

    /// <summary>
    /// On the edit route, it fetches the statement by id and turns its stored numbers into picker
    /// dates. For example, Minas = 3 and Etos = 2023 become 0001-03-01 and 2023-01-01. On the
    /// create route, it builds an empty DTO in the SeEpexergasia state and copies the employer
    /// currently selected in the app state, if there is one.
    /// </summary>
    private async Task LoadKatastasiFmy()
    {
        if (KatastasisFmyId.HasValue)
        {
            var kFmy = await KatastasiFmyHttpService.GetById(KatastasisFmyId.Value);
            Model = kFmy;
            if (Model.Minas.HasValue)
            {
                // The DateTime constructor throws ArgumentOutOfRangeException unless Minas is
                // between 1 and 12.
                SelectedMonth = new DateTime(1, Model.Minas.Value, 1);
            }
            
            // Etos must be between 1 and 9999, or the constructor throws.
            SelectedYear = new DateTime(Model.Etos, 1, 1);
            // Totals are fetched only on the edit path, because a new statement has no Id to
            // query.
            await GetSynolaFmyByTyposApodoxon();
        }
        else
        {
            Model = new KatastasiFmyDto();
            // New statements start in SeEpexergasia. Once saved, that state makes the footer offer
            // the first-run button.
            Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.SeEpexergasia;

            // If GetErgodoti returns null, ErgodotisId and ErgodotisPerigrafi keep their defaults.
            if (_appStateSrv.SelectedErgodotisId != 0)
            {
                var selectedErgodotis = await ErgodotisHttpService.GetErgodoti(_appStateSrv.SelectedErgodotisId);
                if (selectedErgodotis != null)
                {
                    Model.ErgodotisId = selectedErgodotis.Id;
                    Model.ErgodotisPerigrafi = selectedErgodotis.Perigrafi;
                }
            }
        }
    }

    #endregion
    #region Event Handlers

    /// <summary>
    /// Changes the state first and then saves, so the Update call sends the new state to the
    /// server. The button calling this appears only while the state is Oloklirothike.
    /// </summary>
    private async Task OnLockClicked()
    {
        Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Kleidomenos;
        await OnSaveClicked();
        StateHasChanged();
    }
    
    /// <summary>
    /// Puts the statement back to Oloklirothike and saves it. That state brings back the lock
    /// button and both recalculation buttons.
    /// </summary>
    private async Task OnUnockClicked()
    {
        Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Oloklirothike;
        await OnSaveClicked();
        StateHasChanged();
    }

    /// <summary>
    /// Copies the picked year into Model, then updates or creates depending on KatastasisFmyId, not
    /// Model.Id. The month needs no copy here, because OnMonthChanged and OnPeriodosChanged already
    /// write Model.Minas. The server response replaces Model, so a new statement picks up its Id
    /// from that response.
    /// </summary>
    private async Task OnSaveClicked()
    {
        IsLoading = true;

        // With no year picked, Model.Etos keeps whatever value it already had.
        if (SelectedYear.HasValue)
        {
            Model.Etos = SelectedYear.Value.Year;
        }

        if (KatastasisFmyId.HasValue)
        {
            // The Selected* filter lists are not re-read from the returned Model; they keep the
            // values the user picked.
            Model = await KatastasiFmyHttpService.Update(Model);
        }
        else
        {
            Model = await KatastasiFmyHttpService.Create(Model);
            // After creation the page navigates to the statement's own route. The same component
            // instance stays and does not initialise again, so the id and the SignalR groups are
            // set here; the detail tabs then show for the existing statement.
            KatastasisFmyId = Model.Id;
            await registerToSignalR();
            // The false argument means forceLoad is off, so the navigation happens on the client
            // and does not reload the page.
            NavManager.NavigateTo("/m/KatastaseisFmy/" + Model.Id, false);
        }

        IsLoading = false;
    }

    /// <summary>
    /// A period of ekkathariseos has no month, so the month is cleared on both sides, and the
    /// picker is disabled through its Enabled attribute. Any other period resets the month to the
    /// current one. For example, a change made in May sets SelectedMonth to today and Model.Minas
    /// to 5, replacing any month picked earlier.
    /// </summary>
    private void OnPeriodosChanged()
    {
        // This reads Model.PeriodosKatastasisFmy, so it relies on the combo's ValueChanged having
        // already stored the new period.
        if (Model.PeriodosKatastasisFmy == PeriodosKatastasisFmy.ekkathariseos)
        {
            SelectedMonth = null;
            Model.Minas = null;
        }
        else
        {
            SelectedMonth = DateTime.Now;
            Model.Minas = SelectedMonth.Value.Month;
        }
    }

    /// <summary>
    /// A cleared month picker leaves Model.Minas unchanged rather than setting it to null.
    /// </summary>
    private void OnMonthChanged()
    {
        if (SelectedMonth.HasValue)
        {
            Model.Minas = SelectedMonth.Value.Month;
        }
    }
    
    /// <summary>
    /// A cleared year picker leaves Model.Etos unchanged; OnSaveClicked copies the year again in
    /// any case.
    /// </summary>
    private void OnYearChanged()
    {
        if (SelectedYear.HasValue)
        {
            Model.Etos = SelectedYear.Value.Year;
        }
    }
    
    /// <summary>
    /// The flag is passed straight to the server call. The first-run button and the all-employees
    /// recalculation pass false; the recalculation for unprocessed employees passes true. The local
    /// state becomes SeYpologismo, which hides the footer's run buttons. A placeholder progress
    /// object with Completed false makes the progress bar render before the first event and hides
    /// the data tabs.
    /// </summary>
    private async Task OnYpologismosClicked(bool miEpeksergasmenon)
    {
        Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.SeYpologismo;
        await MisthodosiaSignalrService.StartYpologismoKatastasisFmyAsync(Model.Id, miEpeksergasmenon);
        YpologismosProgress = new YpologismosProgressDto()
        {
            YpologismosId = Model.Id,
            YpologismosCompleted = false
        };
        StateHasChanged();
    }

    /// <summary>
    /// Subscribed in registerToSignalR and called for every progress event of the joined group.
    /// Each event replaces YpologismosProgress. On completion it reloads the totals, sets the state
    /// to Oloklirothike, clears Sfalmata and sets the progress to null, which brings the data tabs
    /// back. StateHasChanged is called explicitly because these events do not come through Blazor's
    /// UI event dispatch.
    /// </summary>
    private async void OnYpologismosProgressed(object? sender, YpologismosProgressDto e)
    {
        YpologismosProgress = e;
        if (YpologismosProgress.YpologismosCompleted)
        {
            IsYpologismeno = true;
            YpologismosProgress = null!;
            await GetSynolaFmyByTyposApodoxon();
            Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Oloklirothike;
            Sfalmata = null;
            StateHasChanged();
        }

        // The null check is needed because the completion branch above has just set
        // YpologismosProgress to null; a stopping error is therefore handled only for an event
        // that did not complete.
        if (YpologismosProgress != null && YpologismosProgress.HasStoppingError)
        {
            // With Sfalma set, the header turns "danger" and the footer shows the recalculation
            // buttons again. The progress bar hides because the state is no longer SeYpologismo.
            // The error alert stays visible, and the data tabs stay hidden, because
            // YpologismosProgress is still non-null.
            Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Sfalma;
        }
        
        StateHasChanged();
    }

    /// <summary>
    /// Clears the list before fetching, so the grid disappears while the loader shows. If the call
    /// throws, Sfalmata stays null, the grid stays hidden, and the finally block still turns the
    /// loader off.
    /// </summary>
    public async Task OnGetKatastasiFmySfalmataClicked()
    {
        Sfalmata = null;
        IsLoading = true;
        
        try
        {
            Sfalmata = await KatastasiFmyHttpService.GetKatastasiFmySfalmata(Model.Id);
        }
        catch (Exception e)
        {
        }
        finally
        {
            IsLoading = false;
        }
    }

    /// <summary>
    /// Keeps the previous totals if the service returns null. It calls StateHasChanged itself
    /// because it also runs from the SignalR progress handler.
    /// </summary>
    private async Task GetSynolaFmyByTyposApodoxon()
    {
        var synola = await KatastasiFmyHttpService.GetSynolaKatastasiFmyByTyposApodoxon(Model.Id);

        if (synola != null)
        {
            SynolaTyponApodoxon = synola;
        }
        
        StateHasChanged();
    }

    /// <summary>
    /// The action menu calls this with no argument, for the whole statement; the employees tab
    /// calls it with one employee's id. The id is reset first, so a single-employee choice left
    /// from an earlier open does not carry over into a whole-statement send.
    /// </summary>
    private void OnApostoliEmailsClicked(int? ergazomenosId = null)
    {
        IsVevaiosiSendEmailConfirmationModalOpen = true;
        ErgazomenosIdToSendEmail = null;
        if (ergazomenosId.HasValue)
        {
            ErgazomenosIdToSendEmail = ergazomenosId.Value;
        }
        
        StateHasChanged();
    }

    /// <summary>
    /// Swaps the confirmation dialog for the progress modal, then builds the filter. KatastasiFmyId
    /// is always included; ErgazomenosId is added only when one employee was chosen. For example,
    /// employee 42 gives two filters, KatastasiFmyId and ErgazomenosId = "42". Progress arrives
    /// through OnSendEmailsProgressed, via the group joined in registerToSignalR.
    /// </summary>
    private async Task OnSendEmailVevaiosiFmyMisthodosiasConfirmed()
    {
        IsVevaiosiSendEmailConfirmationModalOpen = false;
        IsVevaiosiSendEmailProgressModalOpen = true;
        
        var filtro = new SubsetRequest()
        {
            Filters = new List<PropertyFilter>()
            {
                new("KatastasiFmyId", KatastasisFmyId.ToString())
            }
        };
        
        if (ErgazomenosIdToSendEmail.HasValue)
        {
            filtro.Filters.Add(new PropertyFilter("ErgazomenosId", ErgazomenosIdToSendEmail.Value.ToString()));
        }
        
        await MisthodosiaSignalrService.StartMazikiApostoliEmailsVevaiosiFmy(filtro);
    }
    
    /// <summary>
    /// Each event replaces the payload shown in the modal. An event with Started reopens the modal
    /// if the user had closed it; other events only update the payload.
    /// </summary>
    private void OnSendEmailsProgressed(object? sender, SendEmailProgressDto e)
    {
        SendEmailProgressDto = e;

        if (SendEmailProgressDto.Started && !IsVevaiosiSendEmailProgressModalOpen)
        {
            IsVevaiosiSendEmailProgressModalOpen = true;
        }
        
        StateHasChanged();
    }
    
    #endregion

    #region Rendering

    /// <summary>
    /// The render tree is built by hand, so each sequence number must stay fixed to its position
    /// for Blazor's diffing to work, and every Open call must be matched by its Close. The page
    /// renders the title and the main card with its form and footer, then a details card only for a
    /// saved statement, then the progress modal. The confirmation dialog is always rendered and is
    /// shown through its Visible flag.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The page title is rendered only once Model exists, because it shows Model.Id.
        if (Model != null)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddContent(2, "Κατάσταση ΦΜΥ ");
                title.AddContent(3, Model.Id);
            }));
            builder.CloseComponent();
        }

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card");

        builder.OpenElement(6, "div");
        // The colour suffix comes from the state. Before Model loads, the null-conditional passes
        // null, which maps to "info".
        builder.AddAttribute(7, "class", "card-header text-light py-1 d-flex align-items-center justify-content-between bg-" + KatastasiYpologismouMisthodosiasToColor(Model?.KatastasiYpologismou));
        builder.AddMarkupContent(8, "<a class=\"btn btn-outline-light btn-sm mr-1 mb-0\" href=\"/m/KatastaseisFmy\"><i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i></a>");

        builder.OpenElement(9, "h4");
        builder.AddAttribute(10, "class", "card-title mr-auto my-auto");
        // The heading follows KatastasisFmyId, so after a first save it switches to the edit text
        // together with the state description.
        if (KatastasisFmyId.HasValue)
        {
            builder.OpenElement(11, "span");
            builder.AddContent(12, "Επεξεργασία Κατάστασης ΦΜΥ - ");
            builder.AddContent(13, Model == null ? null : EnumHelper.GetDescription(Model.KatastasiYpologismou));
            builder.CloseElement();
        }
        else
        {
            builder.AddMarkupContent(14, "<i class=\"ft-home mr-1\"></i>");
            builder.AddMarkupContent(15, "<span>Δημιουργία Κατάστασης ΦΜΥ</span>");
        }
        builder.CloseElement();

        // ActionsHandler receives a freshly built Actions list on every render.
        builder.OpenComponent<ActionsHandler>(16);
        builder.AddAttribute(17, "Actions", Actions);
        builder.CloseComponent();
        builder.CloseElement();

        // The form and footer render only after loading, because every binding below reads a Model
        // field.
        if (Model != null)
        {
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "card-body");

            builder.OpenComponent<EgLoader>(20);
            builder.AddAttribute(21, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "form-group row");

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "col-md-3");
            builder.AddMarkupContent(26, "<label>Είδος Αρχείου</label>");
            // The data items are Pair<int, string>, while the bound value is the enum itself, so a
            // pick sets Model.EidosArcheiouFmy directly.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, EidosArcheiouFmy>>(27);
            builder.AddAttribute(28, "Class", "w-100");
            builder.AddAttribute(29, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(30, "Data", EidiArcheiouFmy);
            builder.AddAttribute(31, "ValueField", "Key");
            builder.AddAttribute(32, "TextField", "Value");
            builder.AddAttribute(33, "Placeholder", "Επιλογή...");
            builder.AddAttribute(34, "Filterable", true);
            builder.AddAttribute(35, "ClearButton", true);
            builder.AddAttribute(36, "Value", Model.EidosArcheiouFmy);
            // ValueChanged writes straight into Model. ValueExpression gives the component the
            // field it is bound to, which Blazor uses to identify that field.
            builder.AddAttribute(37, "ValueChanged", EventCallback.Factory.Create<EidosArcheiouFmy>(this, value => Model.EidosArcheiouFmy = value));
            builder.AddAttribute(38, "ValueExpression", (Expression<Func<EidosArcheiouFmy>>)(() => Model.EidosArcheiouFmy));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "col-md-3");
            builder.AddMarkupContent(41, "<label>Περίοδος Κατάστασης</label>");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, PeriodosKatastasisFmy>>(42);
            builder.AddAttribute(43, "Class", "w-100");
            builder.AddAttribute(44, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(45, "Data", PeriodoiKatastasisFmy);
            builder.AddAttribute(46, "ValueField", "Key");
            builder.AddAttribute(47, "TextField", "Value");
            builder.AddAttribute(48, "Placeholder", "Επιλογή...");
            builder.AddAttribute(49, "Filterable", true);
            builder.AddAttribute(50, "ClearButton", true);
            // OnPeriodosChanged clears or resets the month according to the newly chosen period.
            builder.AddAttribute(51, "OnChange", EventCallback.Factory.Create<object>(this, OnPeriodosChanged));
            builder.AddAttribute(52, "Value", Model.PeriodosKatastasisFmy);
            builder.AddAttribute(53, "ValueChanged", EventCallback.Factory.Create<PeriodosKatastasisFmy>(this, value => Model.PeriodosKatastasisFmy = value));
            builder.AddAttribute(54, "ValueExpression", (Expression<Func<PeriodosKatastasisFmy>>)(() => Model.PeriodosKatastasisFmy));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "col-md-3");
            builder.AddMarkupContent(57, "<label>Μήνας</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(58);
            builder.AddAttribute(59, "Class", "form-control w-100");
            builder.AddAttribute(60, "BottomView", CalendarView.Year);
            builder.AddAttribute(61, "Format", "MMMM");
            // The month picker is disabled for ekkathariseos, matching OnPeriodosChanged, which
            // clears the month for that period.
            builder.AddAttribute(62, "Enabled", Model.PeriodosKatastasisFmy != PeriodosKatastasisFmy.ekkathariseos);
            // ValueChanged only stores SelectedMonth; Model.Minas is updated by this OnChange
            // handler.
            builder.AddAttribute(63, "OnChange", EventCallback.Factory.Create<object>(this, OnMonthChanged));
            builder.AddAttribute(64, "Value", SelectedMonth);
            builder.AddAttribute(65, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => SelectedMonth = value));
            builder.AddAttribute(66, "ValueExpression", (Expression<Func<DateTime?>>)(() => SelectedMonth));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(67, "div");
            builder.AddAttribute(68, "class", "col-md-3");
            builder.AddMarkupContent(69, "<label>Έτος</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(70);
            builder.AddAttribute(71, "Class", "form-control w-100");
            builder.AddAttribute(72, "BottomView", CalendarView.Decade);
            builder.AddAttribute(73, "Format", "yyyy");
            // As with the month, ValueChanged stores only SelectedYear, and this OnChange handler
            // copies the year into Model.Etos.
            builder.AddAttribute(74, "OnChange", EventCallback.Factory.Create<object>(this, OnYearChanged));
            builder.AddAttribute(75, "Value", SelectedYear);
            builder.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => SelectedYear = value));
            builder.AddAttribute(77, "ValueExpression", (Expression<Func<DateTime?>>)(() => SelectedYear));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(78, "div");
            builder.AddAttribute(79, "class", "col-md-3");
            builder.AddMarkupContent(80, "<label>Είδη Σύμβασης</label>");
            builder.OpenComponent<TelerikMultiSelect<EidosSymvasisDto, int>>(81);
            builder.AddAttribute(82, "Class", " w-100");
            builder.AddAttribute(83, "Filterable", true);
            builder.AddAttribute(84, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(85, "AutoClose", false);
            builder.AddAttribute(86, "Data", FilteredEidiSymvasis);
            builder.AddAttribute(87, "ValueField", "Id");
            builder.AddAttribute(88, "TextField", "Perigrafi");
            builder.AddAttribute(89, "Placeholder", "Επιλογή...");
            builder.AddAttribute(90, "ClearButton", true);
            // Binds to a property whose setter also rewrites Model.EidiSymvasisFilter, so every
            // change reaches the model at once.
            builder.AddAttribute(91, "Value", SelectedEidiSymvasis);
            builder.AddAttribute(92, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SelectedEidiSymvasis = value));
            builder.AddAttribute(93, "ValueExpression", (Expression<Func<List<int>>>)(() => SelectedEidiSymvasis));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(94, "div");
            builder.AddAttribute(95, "class", "col-md-3");
            builder.AddMarkupContent(96, "<label>Είδη Σύμβασης που εξαιρούνται</label>");
            builder.OpenComponent<TelerikMultiSelect<EidosSymvasisDto, int>>(97);
            builder.AddAttribute(98, "Class", " w-100");
            builder.AddAttribute(99, "Filterable", true);
            builder.AddAttribute(100, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(101, "AutoClose", false);
            builder.AddAttribute(102, "Data", FilteredEidiSymvasis);
            builder.AddAttribute(103, "ValueField", "Id");
            builder.AddAttribute(104, "TextField", "Perigrafi");
            builder.AddAttribute(105, "Placeholder", "Επιλογή...");
            builder.AddAttribute(106, "ClearButton", true);
            builder.AddAttribute(107, "Value", SelectedEidiSymvasisEksairountai);
            builder.AddAttribute(108, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SelectedEidiSymvasisEksairountai = value));
            builder.AddAttribute(109, "ValueExpression", (Expression<Func<List<int>>>)(() => SelectedEidiSymvasisEksairountai));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(110, "div");
            builder.AddAttribute(111, "class", "col-md-3");
            builder.AddMarkupContent(112, "<label>Είδη Μισθοδοσίας</label>");
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(113);
            builder.AddAttribute(114, "Class", " w-100");
            builder.AddAttribute(115, "Filterable", true);
            builder.AddAttribute(116, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(117, "AutoClose", false);
            builder.AddAttribute(118, "Data", EidiMisthodosias);
            builder.AddAttribute(119, "ValueField", "Key");
            builder.AddAttribute(120, "TextField", "Value");
            builder.AddAttribute(121, "Placeholder", "Επιλογή...");
            builder.AddAttribute(122, "ClearButton", true);
            builder.AddAttribute(123, "Value", SelectedEidiMisthodosias);
            builder.AddAttribute(124, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SelectedEidiMisthodosias = value));
            builder.AddAttribute(125, "ValueExpression", (Expression<Func<List<int>>>)(() => SelectedEidiMisthodosias));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(126, "div");
            builder.AddAttribute(127, "class", "col-md-3");
            builder.AddMarkupContent(128, "<label>Είδη Μισθοδοσίας που εξαιρούνται</label>");
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(129);
            builder.AddAttribute(130, "Class", " w-100");
            builder.AddAttribute(131, "Filterable", true);
            builder.AddAttribute(132, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(133, "AutoClose", false);
            builder.AddAttribute(134, "Data", EidiMisthodosias);
            builder.AddAttribute(135, "ValueField", "Key");
            builder.AddAttribute(136, "TextField", "Value");
            builder.AddAttribute(137, "Placeholder", "Επιλογή...");
            builder.AddAttribute(138, "ClearButton", true);
            builder.AddAttribute(139, "Value", SelectedEidiMisthodosiasEksairountai);
            builder.AddAttribute(140, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SelectedEidiMisthodosiasEksairountai = value));
            builder.AddAttribute(141, "ValueExpression", (Expression<Func<List<int>>>)(() => SelectedEidiMisthodosiasEksairountai));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(142, "div");
            builder.AddAttribute(143, "class", "card-footer");
            builder.OpenElement(144, "div");
            builder.AddAttribute(145, "class", "d-flex align-items-center justify-content-center");

            builder.OpenElement(146, "button");
            builder.AddAttribute(147, "class", "btn btn-primary mt-1 mb-0 ml-2 px-3");
            builder.AddAttribute(148, "type", "button");
            builder.AddAttribute(149, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(150, "<i class=\"far fa-save\"></i>");
            // "Create" or "save" wording follows Model.Id, so a statement that is still unsaved
            // shows the create label.
            builder.AddContent(151, Model.Id == 0 ? "ΔΗΜΙΟΥΡΓΙΑ" : "ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();

            // SeEpexergasia offers only the first-run button. Any other saved state except
            // SeYpologismo and Kleidomenos offers the two recalculation buttons. While
            // SeYpologismo, no run button renders, so a second run cannot be started from here.
            if (Model.Id > 0 && Model.KatastasiYpologismou == KatastasiYpologismouMisthodosias.SeEpexergasia)
            {
                builder.OpenElement(152, "button");
                builder.AddAttribute(153, "class", "btn btn-primary mt-1 mb-0 ml-2 text-uppercase");
                builder.AddAttribute(154, "type", "button");
                builder.AddAttribute(155, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnYpologismosClicked(false)));
                builder.AddContent(156, "Έναρξη Υπολογισμού Φόρου");
                builder.CloseElement();
            }
            else if (Model.Id > 0
                     && Model.KatastasiYpologismou != KatastasiYpologismouMisthodosias.SeYpologismo
                     && Model.KatastasiYpologismou != KatastasiYpologismouMisthodosias.Kleidomenos)
            {
                builder.OpenElement(157, "button");
                builder.AddAttribute(158, "class", "btn btn-primary mt-1 mb-0 ml-2 text-uppercase");
                builder.AddAttribute(159, "type", "button");
                builder.AddAttribute(160, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnYpologismosClicked(false)));
                builder.AddContent(161, "Επαναυπολογισμός Φόρου Όλων");
                builder.CloseElement();

                builder.OpenElement(162, "button");
                builder.AddAttribute(163, "class", "btn btn-primary mt-1 mb-0 ml-2 text-uppercase");
                builder.AddAttribute(164, "type", "button");
                builder.AddAttribute(165, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnYpologismosClicked(true)));
                builder.AddContent(166, "Επαναυπολογισμός Φόρου Μη Επεξεργασμένων");
                builder.CloseElement();
            }

            // The lock button renders together with the recalculation buttons, since Oloklirothike
            // also passes the else-if above.
            if (Model.KatastasiYpologismou == KatastasiYpologismouMisthodosias.Oloklirothike)
            {
                builder.OpenElement(167, "button");
                builder.AddAttribute(168, "class", "btn btn-primary mt-1 mb-0 ml-2 text-uppercase");
                builder.AddAttribute(169, "type", "button");
                builder.AddAttribute(170, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnLockClicked));
                builder.AddContent(171, "Κλείδωμα Κατάστασης");
                builder.CloseElement();
            }

            // Kleidomenos shows only the unlock button, because it is excluded from both run
            // branches.
            if (Model.KatastasiYpologismou == KatastasiYpologismouMisthodosias.Kleidomenos)
            {
                builder.OpenElement(172, "button");
                builder.AddAttribute(173, "class", "btn btn-primary mt-1 mb-0 ml-2 text-uppercase");
                builder.AddAttribute(174, "type", "button");
                builder.AddAttribute(175, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnUnockClicked));
                builder.AddContent(176, "Ξεκλείδωμα Κατάστασης");
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();

        // The details card needs a saved statement, because every child component and every
        // service call inside it takes Model.Id.
        if (Model != null && Model.Id > 0)
        {
            builder.OpenElement(178, "section");
            builder.OpenElement(179, "div");
            builder.AddAttribute(180, "class", "card");

            builder.OpenElement(181, "div");
            builder.AddAttribute(182, "class", "card-header gradient-header d-flex align-items-center justify-content-center");
            builder.AddMarkupContent(183, "<div class=\"card-title mr-auto my-auto\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-info-circle\"></i> ΛΕΠΤΟΜΕΡΕΙΕΣ ΚΑΤΑΣΤΑΣΗΣ ΦΜΥ</h4></div>");
            builder.OpenElement(184, "div");
            builder.AddAttribute(185, "class", "d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(186, "<a href=\"#\" target=\"_blank\" class=\"btn btn-secondary mr-2 px-3 mb-0\"><i class=\"fas fa-directions\"></i> ΕΦΑΡΜΟΓΗ ΦΜΥ</a>");
            builder.OpenElement(187, "div");
            builder.AddAttribute(188, "class", "d-flex justify-content-end");
            builder.OpenElement(189, "button");
            builder.AddAttribute(190, "class", "btn btn-outline-light btn-sm ml-2 mb-0");
            builder.AddAttribute(191, "type", "button");
            // Calls the export directly with the current Model.Id; no loader or state change is
            // involved.
            builder.AddAttribute(192, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await KatastasiFmyHttpService.ExportFmyArcheio(Model.Id)));
            builder.AddMarkupContent(193, "<i class=\"fas fa-file-export\"></i> Εξαγωγή Αρχείου ΦΜΥ");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // The alert depends only on the progress payload, so it stays visible after the state
            // has moved to Sfalma.
            if (YpologismosProgress != null && YpologismosProgress.HasStoppingError)
            {
                builder.OpenElement(194, "div");
                builder.AddAttribute(195, "class", "card-body");
                builder.OpenElement(196, "div");
                builder.AddAttribute(197, "class", "alert alert-danger");
                builder.AddAttribute(198, "role", "alert");
                builder.AddContent(199, "Σφάλμα στον Υπολογισμό: ");
                builder.AddContent(200, YpologismosProgress.StoppingError);
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(201, "div");
            builder.AddAttribute(202, "class", "card-body");

            // Both conditions are needed: after an error the progress object remains, but the
            // state is no longer SeYpologismo, so the bar hides while the alert stays.
            if (YpologismosProgress != null && Model.KatastasiYpologismou == KatastasiYpologismouMisthodosias.SeYpologismo)
            {
                builder.OpenElement(203, "div");
                builder.AddAttribute(204, "class", "m-2");
                builder.OpenComponent<TaldevelProgressBar>(205);
                builder.AddAttribute(206, "Value", ProgressBarValue);
                builder.AddAttribute(207, "HasFinished", YpologismosProgress.YpologismosCompleted);
                builder.AddAttribute(208, "HasError", YpologismosProgress.HasStoppingError);
                builder.AddAttribute(209, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.AddContent(210, "Υπολογισμός Κατάστασης ΦΜΥ");
                }));
                builder.AddAttribute(211, "InfoTemplate", (RenderFragment)(info =>
                {
                    info.AddMarkupContent(212, "<span style=\"font-weight:normal\">Έχουν υπολογισθεί </span>");
                    info.OpenElement(213, "span");
                    info.AddAttribute(214, "style", "font-weight:bold");
                    info.AddContent(215, YpologismosProgress.YpologismenoiErgazomenoi);
                    info.CloseElement();
                    info.AddMarkupContent(216, "<span style=\"font-weight:normal\"> από </span>");
                    info.OpenElement(217, "span");
                    info.AddAttribute(218, "style", "font-weight:bold");
                    info.AddContent(219, YpologismosProgress.SynoloErgazomenon);
                    info.CloseElement();
                    // The remaining time is shown only when at least one of its minute or second
                    // parts is positive.
                    if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                    {
                        info.OpenElement(220, "span");
                        info.AddAttribute(221, "class", "ml-2");
                        info.AddContent(222, "Χρόνος που απομένει: Λεπτά: ");
                        info.AddContent(223, YpologismosProgress.YpoloipomenosXronosLepta);
                        info.AddContent(224, " Δευτερόλεπτα: ");
                        info.AddContent(225, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                        info.CloseElement();
                    }
                }));
                builder.AddAttribute(226, "ErrorTemplate", (RenderFragment)(error =>
                {
                    error.AddContent(227, YpologismosProgress.StoppingError);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            if (Model.Id > 0)
            {
                builder.OpenComponent<TelerikTabStrip>(228);
                builder.AddAttribute(229, "Class", "mt-2");
                builder.AddAttribute(230, "ChildContent", (RenderFragment)(tabs =>
                {
                    // The four data tabs render only when no run is tracked; the errors tab below
                    // is always present.
                    if (YpologismosProgress == null)
                    {
                        tabs.OpenComponent<TabStripTab>(231);
                        tabs.AddAttribute(232, "Title", "Σύνολα Ανα Τύπο Αποδοχών");
                        tabs.AddAttribute(233, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<SynolaTypouApodoxonFmy>(234);
                            tab.AddAttribute(235, "SynolaTyponApodoxon", SynolaTyponApodoxon);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();

                        tabs.OpenComponent<TabStripTab>(236);
                        tabs.AddAttribute(237, "Title", "Εργαζόμενοι");
                        tabs.AddAttribute(238, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<KatastasiFmyErgazomenoiList>(239);
                            tab.AddAttribute(240, "KatastasiFmyId", Model.Id);
                            // Passes the row's employee id through, so the confirmation and the
                            // later send cover that single employee.
                            tab.AddAttribute(241, "OnApostoliEmailClicked", EventCallback.Factory.Create<int>(this, ergId => OnApostoliEmailsClicked(ergId)));
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();

                        tabs.OpenComponent<TabStripTab>(242);
                        tabs.AddAttribute(243, "Title", "Μισθοδοσίες που Συμμετέχουν");
                        tabs.AddAttribute(244, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MisthodosiesKatastasisFmyList>(245);
                            tab.AddAttribute(246, "KatastasiFmyId", Model.Id);
                            // The same list component serves both tabs; Eksairetees false here and
                            // true in the next tab selects which payrolls it lists.
                            tab.AddAttribute(247, "Eksairetees", false);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();

                        tabs.OpenComponent<TabStripTab>(248);
                        tabs.AddAttribute(249, "Title", "Εξαιρούμενες Μισθοδοσίες");
                        tabs.AddAttribute(250, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<MisthodosiesKatastasisFmyList>(251);
                            tab.AddAttribute(252, "KatastasiFmyId", Model.Id);
                            tab.AddAttribute(253, "Eksairetees", true);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    tabs.OpenComponent<TabStripTab>(254);
                    tabs.AddAttribute(255, "Title", "Έλεγχος Σφαλμάτων");
                    tabs.AddAttribute(256, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenElement(257, "button");
                        tab.AddAttribute(258, "class", "btn btn-primary ml-1 mt-2");
                        tab.AddAttribute(259, "type", "button");
                        tab.AddAttribute(260, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnGetKatastasiFmySfalmataClicked));
                        tab.AddMarkupContent(261, "<i class=\"fas fa-file-export\"></i> Έλεγχος Σφαλμάτων");
                        tab.CloseElement();

                        // The grid appears only after a fetch has returned a list.
                        if (Sfalmata != null)
                        {
                            tab.OpenComponent<TelerikGrid<FmySfalma>>(262);
                            tab.AddAttribute(263, "Data", Sfalmata);
                            tab.AddAttribute(264, "Pageable", true);
                            tab.AddAttribute(265, "Sortable", true);
                            tab.AddAttribute(266, "Height", "100%");
                            tab.AddAttribute(267, "ScrollMode", GridScrollMode.Scrollable);
                            // With 50 rows per page, AllPages in the export below makes the Excel
                            // file contain every error, not just the current page.
                            tab.AddAttribute(268, "PageSize", 50);
                            tab.AddAttribute(269, "GridToolBarTemplate", (RenderFragment)(toolbar =>
                            {
                                toolbar.OpenComponent<GridCommandButton>(270);
                                toolbar.AddAttribute(271, "Command", "ExcelExport");
                                toolbar.AddAttribute(272, "Icon", FontIcon.FileExcel);
                                toolbar.AddAttribute(273, "ChildContent", (RenderFragment)(button =>
                                {
                                    button.AddContent(274, "Εξαγωγή σε Excel");
                                }));
                                toolbar.CloseComponent();
                            }));
                            tab.AddAttribute(275, "GridExport", (RenderFragment)(export =>
                            {
                                export.OpenComponent<GridExcelExport>(276);
                                export.AddAttribute(277, "FileName", "sfalmata-apd-export");
                                export.AddAttribute(278, "AllPages", true);
                                export.CloseComponent();
                            }));
                            tab.AddAttribute(279, "GridColumns", (RenderFragment)(columns =>
                            {
                                columns.OpenComponent<GridColumn>(280);
                                columns.AddAttribute(281, "Field", "ErgazomenosId");
                                columns.AddAttribute(282, "Title", "Εργαζόμενος Id");
                                columns.CloseComponent();

                                columns.OpenComponent<GridColumn>(283);
                                columns.AddAttribute(284, "Field", "Message");
                                columns.AddAttribute(285, "Title", "Σφάλμα");
                                columns.CloseComponent();

                                columns.OpenComponent<GridColumn>(286);
                                columns.AddAttribute(287, "Field", "Url");
                                columns.AddAttribute(288, "Title", "");
                                columns.AddAttribute(289, "Template", (RenderFragment<object>)(context => cell =>
                                {
                                    // Each row's context is the FmySfalma item, and its Url
                                    // becomes a link opened in a new tab.
                                    var sfalma = context as FmySfalma;
                                    cell.OpenElement(290, "a");
                                    cell.AddAttribute(291, "href", sfalma.Url);
                                    cell.AddAttribute(292, "target", "_blank");
                                    cell.AddContent(293, "Σχετική Ρύθμιση");
                                    cell.CloseElement();
                                }));
                                columns.CloseComponent();
                            }));
                            tab.CloseComponent();
                        }
                    }));
                    tabs.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // The modal is rendered only while the flag is set; ModalClosed clears it, which removes
        // the modal from the tree.
        if (IsVevaiosiSendEmailProgressModalOpen)
        {
            builder.OpenComponent<Modal>(294);
            builder.AddAttribute(295, "WindowSize", "lg");
            builder.AddAttribute(296, "Title", "Αποστολή Emails Βεβαιώσεων ΦΜΥ");
            builder.AddAttribute(297, "IsOpen", IsVevaiosiSendEmailProgressModalOpen);
            builder.AddAttribute(298, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsVevaiosiSendEmailProgressModalOpen = false));
            builder.AddAttribute(299, "ChildContent", (RenderFragment)(modal =>
            {
                modal.OpenComponent<SendEmailsProgress>(300);
                modal.AddAttribute(301, "SendEmailProgressDto", SendEmailProgressDto);
                modal.CloseComponent();
            }));
            builder.CloseComponent();
        }

        // The dialog is always in the tree. Cancel only hides it; the chosen employee id is reset
        // the next time the dialog opens.
        builder.OpenComponent<ConfirmationDialog>(302);
        builder.AddAttribute(303, "OnConfirm", EventCallback.Factory.Create(this, OnSendEmailVevaiosiFmyMisthodosiasConfirmed));
        builder.AddAttribute(304, "Visible", IsVevaiosiSendEmailConfirmationModalOpen);
        builder.AddAttribute(305, "OnCancel", EventCallback.Factory.Create(this, (object _) => IsVevaiosiSendEmailConfirmationModalOpen = false));
        builder.AddAttribute(306, "ConfirmText", "Είστε σίγουροι πως θέλετε αποσταλούν Emails Βεβαίωσης ΦΜΥ;");
        builder.AddAttribute(307, "ConfirmTitle", "Επιβεβαίωση Αποστολής Email");
        builder.CloseComponent();
    }

    #endregion

    #region Misc

    /// <summary>
    /// Joins the run-progress group and the email-progress group, then subscribes both handlers. At
    /// both call sites Model.Id equals KatastasisFmyId, so the two group names carry the same id.
    /// Every call adds another subscription, so it must run only once per component instance.
    /// </summary>
    private async Task registerToSignalR()
    {
        await MisthodosiaSignalrService.JoinGroupAsync($"pub_ypologismosFmy_{Model.Id}");
        await MisthodosiaSignalrService.JoinGroupAsync($"pub_apostoli_emails_vevaiosi_fmy_{KatastasisFmyId}");
        MisthodosiaSignalrService.OnYpologismoKatastasisFmyProgressed += OnYpologismosProgressed;
        MisthodosiaSignalrService.OnMazikiApostoliEmailsVevaiosiFmyProgressed += OnSendEmailsProgressed;
    }

    /// <summary>
    /// Blazor calls this when the component is removed. If Model was never assigned, the method
    /// returns at once. Otherwise it leaves the same two groups registerToSignalR joined and
    /// removes both handlers, so later events no longer reach the removed component.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        if (Model == null)
        {
            return;
        }
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_ypologismosFmy_{Model.Id}");
        await MisthodosiaSignalrService.LeaveGroupAsync($"pub_apostoli_emails_vevaiosi_fmy_{KatastasisFmyId}");
        MisthodosiaSignalrService.OnYpologismoKatastasisFmyProgressed -= OnYpologismosProgressed;
        MisthodosiaSignalrService.OnMazikiApostoliEmailsVevaiosiFmyProgressed -= OnSendEmailsProgressed;
    }
    #region Filters Methods
    /// <summary>
    /// Parses the four stored filter strings into lists through the property setters. Each setter
    /// then writes a re-serialised string back into Model, so Model must already exist.
    /// </summary>
    private void _InitializeFilters()
    {
        SelectedEidiSymvasis = Model.EidiSymvasisFilter.ExtractListApoFiltroYpologismou<int>();
        SelectedEidiSymvasisEksairountai = Model.EidiSymvasisEksairountaiFilter.ExtractListApoFiltroYpologismou<int>();
        SelectedEidiMisthodosias = Model.EidiMisthodosiasFilter.ExtractListApoFiltroYpologismou<int>();
        SelectedEidiMisthodosiasEksairountai = Model.EidiMisthodosiasEksairountaiFilter.ExtractListApoFiltroYpologismou<int>();
    }

    /// <summary>
    /// The setter writes through: every change of selection immediately re-serialises the list into
    /// Model.EidiSymvasisFilter, so OnSaveClicked sends it with no extra step.
    /// </summary>
    public List<int> SelectedEidiSymvasis
    {
        get => selectedEidiSymvasis;
        set
        {
            selectedEidiSymvasis = value;
            Model.EidiSymvasisFilter = value.CreateStringApoListFiltronYpologismou();
        } 
    }
    
    /// <summary>
    /// Same write-through as the setter above, targeting Model.EidiSymvasisEksairountaiFilter.
    /// </summary>
    public List<int> SelectedEidiSymvasisEksairountai
    {
        get => selectedEidiSymvasisEksairountai;
        set
        {
            selectedEidiSymvasisEksairountai = value;
            Model.EidiSymvasisEksairountaiFilter = value.CreateStringApoListFiltronYpologismou();
        } 
    }
    
    /// <summary>
    /// Same write-through, targeting Model.EidiMisthodosiasFilter.
    /// </summary>
    public List<int> SelectedEidiMisthodosias
    {
        get => selectedEidiMisthodosias;
        set
        {
            selectedEidiMisthodosias = value;
            Model.EidiMisthodosiasFilter = value.CreateStringApoListFiltronYpologismou();
        } 
    }
    
    /// <summary>
    /// Same write-through, targeting Model.EidiMisthodosiasEksairountaiFilter.
    /// </summary>
    public List<int> SelectedEidiMisthodosiasEksairountai
    {
        get => selectedEidiMisthodosiasEksairountai;
        set
        {
            selectedEidiMisthodosiasEksairountai = value;
            Model.EidiMisthodosiasEksairountaiFilter = value.CreateStringApoListFiltronYpologismou();
        }
    }

    /// <summary>
    /// Backing fields for the four selection properties; they are first filled by
    /// _InitializeFilters.
    /// </summary>
    private List<int> selectedEidiSymvasis;
    private List<int> selectedEidiSymvasisEksairountai;
    private List<int> selectedEidiMisthodosias;
    private List<int> selectedEidiMisthodosiasEksairountai;
    
    #endregion
    

    #region Static Methods

    /// <summary>
    /// Returns the suffix appended to "bg-" in the header class; for example, Sfalma gives
    /// "bg-danger". Kleidomenos yields two classes, "bg-grey" plus "darken-1". Null, or any state
    /// not listed, falls through to "info".
    /// </summary>
    public static string KatastasiYpologismouMisthodosiasToColor(KatastasiYpologismouMisthodosias? katastasiYpologismouMisthodosias)
    {
        return katastasiYpologismouMisthodosias switch
        {
            KatastasiYpologismouMisthodosias.SeEpexergasia => "primary",
            KatastasiYpologismouMisthodosias.SeYpologismo => "secondary",
            KatastasiYpologismouMisthodosias.apotyxialithos => "primary",
            KatastasiYpologismouMisthodosias.Sfalma => "danger",
            KatastasiYpologismouMisthodosias.Oloklirothike => "success",
            KatastasiYpologismouMisthodosias.Kleidomenos => "grey darken-1",
            _ => "info"
        };
    }

    #endregion

    #endregion
}
