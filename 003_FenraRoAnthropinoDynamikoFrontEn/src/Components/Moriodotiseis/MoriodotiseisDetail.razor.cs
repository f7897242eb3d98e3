/*
 * Renders, by hand-built render tree, a page that creates or edits one MoriodotisiDetailDto and
 * runs its calculation. On start it loads enum descriptions and the cached system list, then loads
 * the record for MoriodotisiId or builds a new default one. It joins a SignalR group named from
 * Model.Id, so progress events update YpologismosProgress and re-render the page. Saving creates
 * or updates through the HTTP service. Employees are added in bulk from a selection modal, after
 * which the component reloads without subscribing again. DisposeAsync leaves the same group and
 * detaches the handler, so Model must be set before registerToSignalR or DisposeAsync reads
 * Model.Id.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Moriodotiseis;

/// <summary>
/// The Create route supplies no id, so MoriodotisiId stays null and InitializeComponent builds a
/// blank model; the Edit route binds an int id and loads that record.
/// </summary>
[Route("/Moriodotiseis/Create")]
[Route("/Moriodotiseis/Edit/{MoriodotisiId:int}/")]
[Authorize]
[Layout(typeof(LayoutChooser))]
public class MoriodotiseisDetail: ComponentBase, IAsyncDisposable
{
    [Inject] private MoriodotiseisHttpService _moriodotiseisHttpService { get; set; } = default!;
    [Inject] private MoriodotiseisErgazomenoiHttpService _moriodotiseisErgazomenoiHttpService { get; set; } = default!;
    [Inject] private NavigationManager _navManager { get; set; } = default!;
    [Inject] private IToaster _toaster { get; set; } = default!;
    [Inject] private ProsopikoSignalrService ProsopikoSignalrService { get; set; } = default!;
    /// <summary>
    /// Null on the Create route. Besides routing, OnYpologismosStarted also sets it from Model.Id,
    /// and the completion handler then reloads the record by this value.
    /// </summary>
    [Parameter] public int? MoriodotisiId { get; set; }
    /// <summary>
    /// A non-null value makes the delete confirmation dialog visible. The delete button sets it,
    /// while cancel and a finished delete clear it.
    /// </summary>
    private int? IdToDelete { get; set; }
    /// <summary>
    /// Re-entry guard for InitializeComponent. While true, the card body and footer are not
    /// rendered and the loader is shown.
    /// </summary>
    private bool IsLoading { get; set; }
    List<Pair<int, string>> Etoi { get; set; } = new();
    private MoriodotisiDetailDto Model { get; set; } = default!;
    private List<MoriodotisiSistimaListDto> SistimataMoriodotisis { get; set; } = default!;
    private List<Pair<int, string>> MoriodotisiEidiThesis { get; set; } = new();
    private bool IsAddErgazomenousModalOpen { get; set; }
    /// <summary>
    /// Paging request handed to the employee picker inside the modal. It is recreated with Length
    /// 25 each time the modal opens and cleared after a bulk add or when the modal closes.
    /// </summary>
    private SubsetRequest ErgazomenoiSubsetRequest { get; set; } = new();
    /// <summary>
    /// One request object is shared by all three tab lists, so paging state set by one tab's list
    /// is seen by the others.
    /// </summary>
    private SubsetRequest ErgazomenoiMoriodotisisSubsetRequest { get; set; } = new();
    /// <summary>
    /// True only for a loaded model whose state is neither DenYpologistike nor
    /// ArxikosYpologismosIschiei; a null Model gives false. The footer uses it to choose between
    /// the save and recalculation buttons.
    /// </summary>
    public bool IsYpologismeno =>
        Model is not null && Model.Katastasi != KatastasiYpologismou.DenYpologistike && Model.Katastasi != KatastasiYpologismou.ArxikosYpologismosIschiei;
    /// <summary>
    /// Latest progress event from SignalR. It stays null until the first event arrives and is set
    /// back to null when the calculation completes.
    /// </summary>
    public YpologismosProgressDto? YpologismosProgress { get; set; }
    /// <summary>
    /// Set to true only for the render that follows a bulk add, so the tab lists see the flag once;
    /// it is then set back to false.
    /// </summary>
    public bool ReloadErgazomenous { get; set; }
    private int? _selectedMoriodotisiEidosThesis;

    /// <summary>
    /// The setter keeps the tab strip in step with the chosen position kind, e.g. setting Tmimatos
    /// moves ActiveTabIndex to 2, and setting null moves it to 0.
    /// </summary>
    public int? SelectedMoriodotisiEidosThesis
    {
        get => _selectedMoriodotisiEidosThesis;
        set
        {
            _selectedMoriodotisiEidosThesis = value;
            ActiveTabIndex = _mapEidosThesisToTabIndex(_selectedMoriodotisiEidosThesis);
        }
    }
    
    public int ActiveTabIndex { get; set; }

    /// <summary>
    /// These three checkbox flags decide which position kinds go into SelectedEidiThesis when
    /// employees are added in bulk.
    /// </summary>
    public bool IsAddSeGenikiDieuthinsiEnabled { get; set; }
    public bool IsAddSeDieuthinsiEnabled { get; set; }
    public bool IsAddSeTmimaEnabled { get; set; }
    
    /// <summary>
    /// Stays null until InitializeComponent runs, which is why the header tests it with a
    /// null-conditional before use.
    /// </summary>
    private List<ReportMenuItem> Reports { get; set; } = null!;

    /// <summary>
    /// Integer percentage that multiplies before dividing so small counts are not truncated to
    /// zero, e.g. 37 of 150 gives 3700 / 150 = 24. It is read only inside the branch that checks
    /// that SynoloErgazomenon is above 0.
    /// </summary>
    private int ProgressBarValue => YpologismosProgress!.YpologismenoiErgazomenoi * 100 / YpologismosProgress.SynoloErgazomenon;

    protected override async Task OnInitializedAsync()
    {
        // Enum descriptions are loaded first, then the system list. The list must be loaded before
        // InitializeComponent, because a new record picks its default system from it.
        MoriodotisiEidiThesis = EnumHelper.GetDescriptionsList<MoriodotisiEidosThesis>();
        // The systems list is fetched here, before InitializeComponent, because the default for a
        // new record is chosen from it.
        SistimataMoriodotisis = await _moriodotiseisHttpService.GetSystimataMoriodotisisCached();
        await InitializeComponent();
    }

    /// <summary>
    /// Returns at once if IsLoading is already true. Otherwise it loads the record by
    /// MoriodotisiId, or builds a new one with state DenYpologistike, both dates set to now, and
    /// the id of the first system whose KodikosTaldevel equals 3, or 0 when none matches. It then
    /// optionally subscribes to SignalR and rebuilds Reports. The single report entry is visible
    /// only when the state is YpologismosOloklirothike, and its URL embeds MoriodotisiId, which is
    /// empty for a new record. IsLoading is cleared at the end.
    /// </summary>
    private async Task InitializeComponent(bool registerSignalR = true)
    {
        if (IsLoading)
        {
            return;
        }

        IsLoading = true;
        
        if (MoriodotisiId is not null)
        {
            Model = await _moriodotiseisHttpService.GetById((int)MoriodotisiId);
        }
        else
        {
            Model = new();
            Model.Katastasi = KatastasiYpologismou.DenYpologistike;
            Model.ImerominiaYpologismou = DateTime.Now;
            Model.ImerominiaProkiriksis = DateTime.Now;
            // set it to MoriodotisiSistimaId of the first system where KodikosTaldevel is 3
            Model.MoriodotisiSistimaId = SistimataMoriodotisis.FirstOrDefault(x => x.KodikosTaldevel == 3)?.Id ?? 0;
        }

        if (registerSignalR)
        {
            await registerToSignalR();
        }

        // Report row
        Reports = new()
        {
            new ReportMenuItem
            {
                Section = "Εκτύπωση Μοριοδότησης",
                Page = $"/ProsopikoViewReports/ReportMoriodotisiDetail/{MoriodotisiId}",
                IsPostRequest = false, 
                IsVisible = Model?.Katastasi == KatastasiYpologismou.YpologismosOloklirothike,
            }
        };

        IsLoading = false;
    }

    /// <summary>
    /// Runs after OnInitializedAsync and again whenever parameters change on the same instance,
    /// such as after a save navigates from Create to Edit. This joins the group for the current
    /// Model.Id. The handler rebinding inside registerToSignalR keeps repeated calls to one
    /// subscription.
    /// </summary>
    protected override async Task OnParametersSetAsync()
    {
        await registerToSignalR();
    }

    /// <summary>
    /// Sets IsLoading for the duration of the server call. Because IsLoading is true, any
    /// InitializeComponent call made meanwhile returns without loading.
    /// </summary>
    private async Task OnSaveClicked()
    {
        IsLoading = true;
        
        try
        {
            // Id 0 marks a record that was never saved, so it is created; any other id is updated
            // in place.
            if (Model.Id == 0)
            {
                // The server's returned copy replaces Model, so the new Id is available for the
                // navigation below.
                Model = await _moriodotiseisHttpService.Create(Model);
                // Client-side navigation (forceLoad false) that adds a history entry (replace
                // false) to the edit URL of the new id, so MoriodotisiId then arrives as a route
                // parameter.
                _navManager.NavigateTo($"/Moriodotiseis/Edit/{Model.Id}", false, false);
            }
            else
            {
                // The server's copy replaces the edited one, so any server-computed fields show
                // after saving.
                Model = await _moriodotiseisHttpService.Update(Model);
            }
        }
        catch (Exception)
        {
        }
        
        // Reached whether or not the call threw, so the form is shown again in both cases.
        IsLoading = false;
    }

    /// <summary>
    /// Subscribes this page to calculation progress for the record currently in Model.
    /// </summary>
    private async Task registerToSignalR()
    {
        // The group name is built from Model.Id, so an unsaved record joins the group for id 0
        // until parameters are set again with a saved model.
        await ProsopikoSignalrService.JoinGroupAsync($"pub_ypologismos_moriodotiseon_{Model.Id}");
        // This runs from OnParametersSetAsync and from InitializeComponent, so the handler is
        // removed before it is added, leaving one subscription for DisposeAsync to remove.
        ProsopikoSignalrService.OnYpologismosMoriodotisisProgressed -= OnYpologismosProgressed;
        ProsopikoSignalrService.OnYpologismosMoriodotisisProgressed += OnYpologismosProgressed;
    }

    /// <summary>
    /// Keeps each progress event. On completion it clears the progress, fetches the record again by
    /// MoriodotisiId and replaces Model, so the page shows the new state, header colour and
    /// buttons.
    /// </summary>
    private async void OnYpologismosProgressed(object? sender, YpologismosProgressDto e)
    {
        YpologismosProgress = e;

        if (YpologismosProgress.YpologismosCompleted)
        {
            YpologismosProgress = null;
            
            // MoriodotisiId is non-null here when the calculation was started from this page,
            // because OnYpologismosStarted assigns it from Model.Id.
            var result = await _moriodotiseisHttpService.GetById(MoriodotisiId!.Value);
                    
            Model = result;
            
            // Has finished
            StateHasChanged();
        }

        // Re-renders on every event so the progress bar and time figures advance.
        StateHasChanged();
    }
    
    /// <summary>
    /// Maps a position kind to the tab order used in RenderErgazomenoiCard: Tmimatos to 2,
    /// Dieuthinsis to 1, and GenikisDieuthinsis, any other value or null to 0.
    /// </summary>
    private int _mapEidosThesisToTabIndex(int? selectedMoriodotisiEidosThesis)
    {
        if (selectedMoriodotisiEidosThesis.HasValue)
        {
            switch (selectedMoriodotisiEidosThesis.Value)
            {
                case (int)MoriodotisiEidosThesis.Tmimatos:
                    return 2;
                case (int)MoriodotisiEidosThesis.Dieuthinsis:
                    return 1;
                default:
                    return 0;
            }
        }

        return 0;
    }

    /// <summary>
    /// Does nothing unless a delete was requested. Otherwise it deletes by the stored id, clears it
    /// so the dialog hides, and returns to the list page.
    /// </summary>
    private async Task DeleteMoriodotisi()
    {
        if (IdToDelete != null)
        {
            await _moriodotiseisHttpService.Delete((int)IdToDelete);
            IdToDelete = null;
            _navManager.NavigateTo("/Moriodotiseis");
        }
    }

    /// <summary>
    /// Returns a Bootstrap colour suffix used as bg-{colour} in the header. Null, or a state not
    /// listed, such as Oristikopoiimeno, falls back to "secondary", e.g. YpologismosOloklirothike
    /// gives bg-success.
    /// </summary>
    public string KatastasiYpologismouToColor(KatastasiYpologismou? katastasiYpologismou)
    {
        var background = "secondary";

        if (katastasiYpologismou.HasValue)
        {
            switch (katastasiYpologismou.Value)
            {
                case KatastasiYpologismou.DenYpologistike:
                    background = "primary";
                    break;
                case KatastasiYpologismou.ArxikosYpologismosIschiei:
                    background = "info";
                    break;
                case KatastasiYpologismou.YpologismosOloklirothike:
                    background = "success";
                    break;
                case KatastasiYpologismou.Sfalma:
                    background = "danger";
                    break;
            }
        }

        return background;
    }

    /// <summary>
    /// Ignored for an unsaved record, because employees need an existing parent id. Otherwise the
    /// picker filters are reset before the modal opens.
    /// </summary>
    private void OnAddErgazomenoiClicked()
    {
        if (Model.Id == 0)
        {
            return;
        }
        
        SetErgazomenosSelectionInitialFilters();
        IsAddErgazomenousModalOpen = true;
    }

    /// <summary>
    /// Setting the selected kind to null also resets ActiveTabIndex to 0 through the property
    /// setter. The new request starts the picker at a page length of 25.
    /// </summary>
    private void SetErgazomenosSelectionInitialFilters()
    {
        if (Model.Id == 0)
        {
            return;
        }

        SelectedMoriodotisiEidosThesis = null;
        
        ErgazomenoiSubsetRequest = new SubsetRequest
        {
            Length = 25
        };
    }

    /// <summary>
    /// Exits when nothing was selected or the record has no id. Otherwise it sends one request
    /// holding every checked position kind and one entry per selected employee, e.g. three
    /// employees with two boxes checked give three ErgazomenoiToAdd and two SelectedEidiThesis. It
    /// then closes the modal and reloads the page.
    /// </summary>
    private async Task OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto>? selectedErgazomenoi)
    {
        if (selectedErgazomenoi is null || !MoriodotisiId.HasValue)
        {
            return;
        }
        
        IsLoading = true;

        try
        {
            var req = new AddErgazomenousInMoriodotisiRequest
            {
                MoriodotisiId = (int)MoriodotisiId
            };

            if (IsAddSeDieuthinsiEnabled)
            {
                // Kinds are added in the fixed order Dieuthinsis, GenikisDieuthinsis, Tmimatos,
                // whatever order the boxes were ticked in.
                req.SelectedEidiThesis.Add(MoriodotisiEidosThesis.Dieuthinsis);
            }

            if (IsAddSeGenikiDieuthinsiEnabled)
            {
                req.SelectedEidiThesis.Add(MoriodotisiEidosThesis.GenikisDieuthinsis);
            }

            if (IsAddSeTmimaEnabled)
            {
                req.SelectedEidiThesis.Add(MoriodotisiEidosThesis.Tmimatos);
            }
            
            foreach (var ergazomenos in selectedErgazomenoi)
            {
                var moriodotisiErgazomenos = new MoriodotisiErgazomenosDetailDto
                {
                    ErgazomenosId = ergazomenos.Id,
                    MoriodotisiId = (int)MoriodotisiId,
                };
                
                req.ErgazomenoiToAdd.Add(moriodotisiErgazomenos);
            }

            // Every selected employee is inserted in one server call rather than one call each.
            await _moriodotiseisErgazomenoiHttpService.CreateMass(req);
            
            IsAddErgazomenousModalOpen = false;

            ErgazomenoiSubsetRequest = null;
            
            // The true flag must be rendered before it is reset below, so StateHasChanged runs
            // while it is still true and the tab lists receive it.
            ReloadErgazomenous = true;
            
            StateHasChanged();
        }
        catch (Exception e)
        {
            // Failure shows a toast and leaves the modal open, because IsAddErgazomenousModalOpen
            // is only cleared on success.
            _toaster.Error("Σφάλμα στην μαζική εισαγωγή.");
        }

        // IsLoading must be false before InitializeComponent, whose guard would otherwise return
        // without reloading.
        IsLoading = false;
        
        ReloadErgazomenous = false;
        
        // Reloads Model and Reports to pick up new totals. SignalR is skipped because the group
        // and handler are already held.
        await InitializeComponent(registerSignalR: false);
    }

    /// <summary>
    /// Starts the calculation, then re-renders so the employees card swaps to the progress view set
    /// by the state change.
    /// </summary>
    private async Task OnYpologismosClicked()
    {
        await OnYpologismosStarted();
        
        StateHasChanged();
    }

    /// <summary>
    /// Stores Model.Id in MoriodotisiId for the completion handler, and sets the local state to
    /// ArxikosYpologismosIschiei before the hub call, so the footer hides its buttons and the card
    /// waits for progress.
    /// </summary>
    private async Task OnYpologismosStarted()
    {
        MoriodotisiId = Model.Id;
        Model.Katastasi = KatastasiYpologismou.ArxikosYpologismosIschiei;

        await ProsopikoSignalrService.StartYpologismoMoriodotisisAsync(Model);
    }

    /// <summary>
    /// Leaves the group by the same Model.Id-based name used when joining and removes the one
    /// handler subscription.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        await ProsopikoSignalrService.LeaveGroupAsync($"pub_ypologismos_moriodotiseon_{Model.Id}");
        ProsopikoSignalrService.OnYpologismosMoriodotisisProgressed -= OnYpologismosProgressed;
    }

    /// <summary>
    /// Sequence numbers are fixed literals for each call site. Each helper runs inside its own
    /// region, so the helpers can restart their own numbering at 0 without clashing. The title
    /// needs a model, the loader always renders, the body and footer hide while loading, the
    /// employees card needs a saved id, and the modal appears only while open.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (Model is not null)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddMarkupContent(0, "Μοριοδότηση ");
                title.AddContent(1, Model.Id);
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<EgLoader>(2);
        builder.AddAttribute(3, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenElement(4, "section");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card");

        builder.OpenRegion(7);
        RenderCardHeader(builder);
        builder.CloseRegion();

        if (Model is not null && !IsLoading)
        {
            builder.OpenRegion(8);
            RenderCardBody(builder);
            builder.CloseRegion();

            builder.OpenRegion(9);
            RenderCardFooter(builder);
            builder.CloseRegion();
        }

        builder.CloseElement();
        builder.CloseElement();

        if (Model is not null && Model.Id > 0)
        {
            builder.OpenRegion(10);
            RenderErgazomenoiCard(builder);
            builder.CloseRegion();
        }

        builder.OpenRegion(11);
        RenderDeleteConfirmation(builder);
        builder.CloseRegion();

        if (IsAddErgazomenousModalOpen)
        {
            builder.OpenRegion(12);
            RenderAddErgazomenousModal(builder);
            builder.CloseRegion();
        }
    }

    private void RenderCardHeader(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // The header background follows the state colour, e.g. DenYpologistike gives bg-primary.
        builder.AddAttribute(1, "class", $"card-header text-light py-1 d-flex align-items-center justify-content-between bg-{KatastasiYpologismouToColor(Model?.Katastasi)}");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex align-items-center");
        builder.OpenElement(4, "a");
        builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(6, "href", "/Moriodotiseis");
        builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.OpenElement(8, "h4");
        builder.AddAttribute(9, "class", "card-title py-1 my-auto mr-auto");
        builder.AddMarkupContent(10, "<i class=\"fas fa-file-alt\"></i> Διαδικασία Μοριόδότησης - Κατάσταση Υπολογισμού: ");
        builder.AddContent(11, Model is null ? null : EnumHelper.GetDescription(Model.Katastasi));
        builder.CloseElement();
        builder.CloseElement();

        // The reports menu renders only when at least one item is visible, which Reports being
        // null also prevents.
        if (Reports?.Any(r => r.IsVisible) == true)
        {
            builder.OpenComponent<ReportsHandler<ReportsSimpleRequest>>(12);
            builder.AddAttribute(13, "ReportItems", Reports);
            builder.CloseComponent();
        }

        builder.CloseElement();
    }

    private void RenderCardBody(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-body");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "row");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "form-group col-md-6");
        builder.AddMarkupContent(6, "<label>Περιγραφή</label>");
        builder.OpenElement(7, "input");
        builder.AddAttribute(8, "class", "form-control");
        builder.AddAttribute(9, "type", "text");
        builder.AddAttribute(10, "value", BindConverter.FormatValue(Model.Perigrafi));
        builder.AddAttribute(11, "onchange", EventCallback.Factory.CreateBinder(this, (string? value) => Model.Perigrafi = value, Model.Perigrafi));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "form-group col-md-4");
        builder.AddMarkupContent(14, "<label>Σύστημα</label>");
        builder.OpenComponent<TelerikComboBox<MoriodotisiSistimaListDto, int>>(15);
        builder.AddAttribute(16, "Class", "w-100");
        builder.AddAttribute(17, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(18, "Data", SistimataMoriodotisis);
        builder.AddAttribute(19, "ValueField", "Id");
        builder.AddAttribute(20, "TextField", "Perigrafi");
        builder.AddAttribute(21, "Placeholder", "Επιλογή...");
        builder.AddAttribute(22, "Filterable", true);
        builder.AddAttribute(23, "ShowClearButton", true);
        builder.AddAttribute(24, "AllowCustom", false);
        // The ValueExpression lets the combo box identify the bound field of Model.
        builder.AddAttribute(25, "Value", Model.MoriodotisiSistimaId);
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.MoriodotisiSistimaId = value));
        builder.AddAttribute(27, "ValueExpression", (Expression<Func<int>>)(() => Model.MoriodotisiSistimaId));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "form-group col-md-2 d-flex flex-column");
        builder.AddMarkupContent(30, "<label>Βαθμολόγηση Αξιολογήσεων</label>");
        builder.OpenComponent<TelerikSwitch<bool>>(31);
        builder.AddAttribute(32, "Value", Model.MetraeiVathmologiaAxiologisis);
        builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => Model.MetraeiVathmologiaAxiologisis = value));
        builder.AddAttribute(34, "ValueExpression", (Expression<Func<bool>>)(() => Model.MetraeiVathmologiaAxiologisis));
        builder.CloseComponent();
        builder.CloseElement();

        // Each date picker gets its own outer sequence, 35 to 37, and opens a region, so the
        // shared inner numbers 0 to 7 stay distinct.
        RenderDatePicker(builder, 35, "Ημ. Υπολογισμού", Model.ImerominiaYpologismou,
            value => Model.ImerominiaYpologismou = value, () => Model.ImerominiaYpologismou);
        RenderDatePicker(builder, 36, "Ημ. Προκήρυξης", Model.ImerominiaProkiriksis,
            value => Model.ImerominiaProkiriksis = value, () => Model.ImerominiaProkiriksis);
        RenderDatePicker(builder, 37, "Ημ. Προθεσμίας Υποβολής", Model.ImerominiaProthesmiasYpovolis,
            value => Model.ImerominiaProthesmiasYpovolis = value, () => Model.ImerominiaProthesmiasYpovolis);

        // The errors textarea renders only when Sfalmata has text, and edits to it are written
        // back to Model.
        if (!string.IsNullOrEmpty(Model.Sfalmata))
        {
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "form-group col-md-12");
            builder.AddMarkupContent(40, "<label>Σφάλματα Υπολογισμού</label>");
            builder.OpenElement(41, "textarea");
            builder.AddAttribute(42, "class", "form-control");
            builder.AddAttribute(43, "rows", "3");
            builder.AddAttribute(44, "value", BindConverter.FormatValue(Model.Sfalmata));
            builder.AddAttribute(45, "onchange", EventCallback.Factory.CreateBinder(this, (string? value) => Model.Sfalmata = value, Model.Sfalmata));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Shared date-picker builder, generic over the bound type. The region keeps its fixed inner
    /// sequence numbers separate for each call.
    /// </summary>
    private void RenderDatePicker<TValue>(RenderTreeBuilder builder, int sequence, string label, TValue value, Action<TValue> setter, Expression<Func<TValue>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "form-group col-md-4");
        builder.AddMarkupContent(2, $"<label>{label}</label>");
        builder.OpenComponent<TelerikDatePicker<TValue>>(3);
        builder.AddAttribute(4, "Class", "form-control");
        builder.AddAttribute(5, "Value", value);
        builder.AddAttribute(6, "ValueChanged", EventCallback.Factory.Create(this, setter));
        builder.AddAttribute(7, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// With !IsYpologismeno and the state not ArxikosYpologismosIschiei, the first branch is
    /// reached only in state DenYpologistike: save, plus start when saved with employees.
    /// Calculated states other than Oristikopoiimeno get recalculate and delete.
    /// ArxikosYpologismosIschiei and Oristikopoiimeno get no buttons.
    /// </summary>
    private void RenderCardFooter(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card-footer mt-1");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex flex-wrap align-items-center justify-content-center");

        if (!IsYpologismeno && Model.Katastasi != KatastasiYpologismou.ArxikosYpologismosIschiei)
        {
            builder.OpenElement(4, "button");
            builder.AddAttribute(5, "class", "btn btn-primary mb-0 mr-2 px-3");
            builder.AddAttribute(6, "type", "button");
            builder.AddAttribute(7, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(8, "<i class=\"fas fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();

            // Starting needs a saved record with at least one employee, e.g. SinoloErgazomenon 0
            // hides the start button.
            if (Model.Id > 0 && Model.SinoloErgazomenon > 0)
            {
                builder.OpenElement(9, "button");
                builder.AddAttribute(10, "class", "btn btn-primary mb-0");
                builder.AddAttribute(11, "type", "button");
                builder.AddAttribute(12, "disabled", Model?.Katastasi == KatastasiYpologismou.ArxikosYpologismosIschiei);
                builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnYpologismosClicked));
                builder.AddMarkupContent(14, "<i class=\"fas fa-calculator\"></i> ΕΝΑΡΞΗ ΥΠΟΛΟΓΙΣΜΟΥ");
                builder.CloseElement();
            }
        }
        else if (IsYpologismeno && Model.Katastasi != KatastasiYpologismou.Oristikopoiimeno)
        {
            builder.OpenElement(15, "button");
            builder.AddAttribute(16, "class", "btn btn-primary mb-0");
            builder.AddAttribute(17, "type", "button");
            builder.AddAttribute(18, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnYpologismosClicked));
            builder.AddMarkupContent(19, "<i class=\"fas fa-sync-alt\"></i> ΕΠΑΝΑΥΠΟΛΟΓΙΣΜΟΣ");
            builder.CloseElement();

            if (Model.Id > 0)
            {
                builder.OpenElement(20, "button");
                builder.AddAttribute(21, "class", "btn btn-danger mb-0 ml-1");
                // The delete button only records the id, which opens the confirmation dialog;
                // nothing is deleted until it is confirmed.
                builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => IdToDelete = MoriodotisiId));
                builder.AddMarkupContent(23, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ");
                builder.CloseElement();
            }
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// While the state is ArxikosYpologismosIschiei the card shows the progress view; in every
    /// other state it shows the add button and the three position-kind tabs.
    /// </summary>
    private void RenderErgazomenoiCard(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");

        if (Model.Katastasi == KatastasiYpologismou.ArxikosYpologismosIschiei)
        {
            builder.AddMarkupContent(2, "<div class=\"card-header gradient-header d-flex align-items-center justify-content-center\"><div class=\"card-title mr-auto my-auto\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-info-circle\"></i> Υπολογισμός Μοριοδότησης</h4></div></div>");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-body");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "d-flex flex-column align-items-center justify-content-center");

            // The progress bar needs a received event and a total above zero, so ProgressBarValue
            // never divides by zero.
            if (YpologismosProgress is not null && YpologismosProgress.SynoloErgazomenon > 0)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "m-2");
                builder.OpenComponent<TaldevelProgressBar>(9);
                builder.AddAttribute(10, "Value", ProgressBarValue);
                builder.AddAttribute(11, "HasFinished", YpologismosProgress.YpologismosCompleted);
                builder.AddAttribute(12, "HasError", YpologismosProgress.HasStoppingError);
                builder.AddAttribute(13, "HeaderTemplate", (RenderFragment)(header =>
                {
                    header.AddMarkupContent(0, "Υπολογισμός Μοριοδότησης");
                }));
                builder.AddAttribute(14, "InfoTemplate", (RenderFragment)RenderYpologismosInfo);
                builder.AddAttribute(15, "ErrorTemplate", (RenderFragment)(error =>
                {
                    // The fragment reads YpologismosProgress when the progress bar renders it, not
                    // when it is created.
                    error.AddContent(0, YpologismosProgress.StoppingError);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card-header gradient-header d-flex align-items-center justify-content-center");
            builder.AddMarkupContent(18, "<div class=\"card-title mr-auto my-auto\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-info-circle\"></i> Εργαζόμενοι</h4></div>");
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "d-flex justify-content-end");
            builder.OpenElement(21, "button");
            builder.AddAttribute(22, "class", " btn btn-outline-light btn-sm mb-0");
            builder.AddAttribute(23, "type", "button");
            builder.AddAttribute(24, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddErgazomenoiClicked));
            builder.AddMarkupContent(25, "<i class=\"fas fa-user-plus\"></i> Προσθήκη Εργαζομένων");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "card-body");
            builder.OpenComponent<TelerikTabStrip>(28);
            // Two-way binding for the active tab, so a user tab change updates ActiveTabIndex and
            // survives re-renders.
            builder.AddAttribute(29, "ActiveTabIndex", ActiveTabIndex);
            builder.AddAttribute(30, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => ActiveTabIndex = value));
            builder.AddAttribute(31, "ChildContent", (RenderFragment)(tabs =>
            {
                // The tab order 0, 1, 2 matches the indexes returned by _mapEidosThesisToTabIndex.
                RenderEidosThesisTab(tabs, 0, "Γενική Διεύθυνση", MoriodotisiEidosThesis.GenikisDieuthinsis);
                RenderEidosThesisTab(tabs, 1, "Διεύθυνση", MoriodotisiEidosThesis.Dieuthinsis);
                RenderEidosThesisTab(tabs, 2, "Τμήμα", MoriodotisiEidosThesis.Tmimatos);
            }));
            builder.CloseComponent();
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Shows the calculated and total counts. Elapsed and remaining time each appear only when
    /// their minutes or seconds are above zero, e.g. 0 minutes and 0 seconds hides that span.
    /// </summary>
    private void RenderYpologismosInfo(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "Έχουν υπολογισθεί ");
        builder.OpenElement(1, "span");
        builder.AddAttribute(2, "style", "font-weight:bold");
        builder.AddContent(3, YpologismosProgress!.YpologismenoiErgazomenoi);
        builder.CloseElement();
        builder.AddMarkupContent(4, " από ");
        builder.OpenElement(5, "span");
        builder.AddAttribute(6, "style", "font-weight:bold");
        builder.AddContent(7, YpologismosProgress.SynoloErgazomenon);
        builder.CloseElement();

        if (YpologismosProgress.TrexonXronosLepta > 0 || YpologismosProgress.TrexonXronosDeuterolepta > 0)
        {
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "ml-2");
            builder.AddMarkupContent(10, "Χρόνος που λειτουργεί ο υπολογισμός: Λεπτά: ");
            builder.AddContent(11, YpologismosProgress.TrexonXronosLepta);
            builder.AddMarkupContent(12, " Δευτερόλεπτα: ");
            builder.AddContent(13, YpologismosProgress.TrexonXronosDeuterolepta);
            builder.CloseElement();
        }

        if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
        {
            builder.OpenElement(14, "span");
            builder.AddAttribute(15, "class", "ml-2");
            builder.AddMarkupContent(16, "Χρόνος που απομένει: Λεπτά: ");
            builder.AddContent(17, YpologismosProgress.YpoloipomenosXronosLepta);
            builder.AddMarkupContent(18, " Δευτερόλεπτα: ");
            builder.AddContent(19, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Each tab hosts an employee list filtered by one position kind. All three share the reload
    /// flag and the same subset request.
    /// </summary>
    private void RenderEidosThesisTab(RenderTreeBuilder builder, int sequence, string title, MoriodotisiEidosThesis eidosThesis)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TabStripTab>(0);
        builder.AddAttribute(1, "Title", title);
        builder.AddAttribute(2, "ChildContent", (RenderFragment)(tab =>
        {
            tab.OpenComponent<MoriodotiseisErgazomenoiList>(0);
            tab.AddAttribute(1, "MoriodotisiId", (int?)Model.Id);
            tab.AddAttribute(2, "EidosThesis", (MoriodotisiEidosThesis?)eidosThesis);
            tab.AddAttribute(3, "ReloadErgazomenous", ReloadErgazomenous);
            tab.AddAttribute(4, "SubsetRequest", ErgazomenoiMoriodotisisSubsetRequest);
            tab.CloseComponent();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The dialog is visible exactly while IdToDelete has a value. Confirm runs DeleteMoriodotisi
    /// and cancel clears the id.
    /// </summary>
    private void RenderDeleteConfirmation(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ConfirmationDialog>(0);
        builder.AddAttribute(1, "OnConfirm", EventCallback.Factory.Create(this, DeleteMoriodotisi));
        builder.AddAttribute(2, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(3, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(4, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Υπολογισμό;");
        builder.AddAttribute(5, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Hosts the employee picker in select mode. Finishing a selection triggers the bulk add, and
    /// closing clears the picker request.
    /// </summary>
    private void RenderAddErgazomenousModal(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Modal>(0);
        builder.AddAttribute(1, "Title", "Εισαγωγή Υπολογισμένων Μισθοδοσιών Εργαζομένων");
        builder.AddAttribute(2, "FixedWidth", "90%");
        builder.AddAttribute(3, "IsOpen", IsAddErgazomenousModalOpen);
        builder.AddAttribute(4, "ModalClosed", EventCallback.Factory.Create<bool>(this, isClosed =>
        {
            IsAddErgazomenousModalOpen = isClosed;
            ErgazomenoiSubsetRequest = null;
        }));
        builder.AddAttribute(5, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<ErgazomenosList>(0);
            content.AddAttribute(1, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
            content.AddAttribute(2, "ShowReportsAndActions", false);
            content.AddAttribute(3, "SubsetRequest", ErgazomenoiSubsetRequest);
            content.AddAttribute(4, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, selectedErg => OnSelectedErgazomenoiChanged(selectedErg)));
            content.AddAttribute(5, "ErgazomenoiSelectionCompletedEnabled", SelectedMoriodotisiEidosThesis.HasValue);
            content.AddAttribute(6, "SelectAdditionalFiltersByDefault", false);
            content.AddAttribute(7, "UpperLeftSideFragment", (RenderFragment)RenderEidosThesisSelection);
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// The checkbox group is passed into the picker as UpperLeftSideFragment, so it renders inside
    /// the modal's list header.
    /// </summary>
    private void RenderEidosThesisSelection(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex");
        builder.OpenComponent<EgFieldSet>(2);
        builder.AddAttribute(3, "Label", "Εισαγωγή για Είδος Θέσης");
        builder.AddAttribute(4, "Content", (RenderFragment)(fieldSet =>
        {
            fieldSet.OpenElement(0, "div");
            fieldSet.AddAttribute(1, "class", "d-flex");
            RenderEidosThesisCheckBox(fieldSet, 2, null, IsAddSeGenikiDieuthinsiEnabled,
                value => IsAddSeGenikiDieuthinsiEnabled = value, () => IsAddSeGenikiDieuthinsiEnabled, MoriodotisiEidosThesis.GenikisDieuthinsis);
            RenderEidosThesisCheckBox(fieldSet, 3, "ml-3", IsAddSeDieuthinsiEnabled,
                value => IsAddSeDieuthinsiEnabled = value, () => IsAddSeDieuthinsiEnabled, MoriodotisiEidosThesis.Dieuthinsis);
            RenderEidosThesisCheckBox(fieldSet, 4, "ml-3", IsAddSeTmimaEnabled,
                value => IsAddSeTmimaEnabled = value, () => IsAddSeTmimaEnabled, MoriodotisiEidosThesis.Tmimatos);
            fieldSet.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders one checkbox with its enum-description label inside its own region. The class
    /// attribute is added only when cssClass is not null, so the first box carries no margin class.
    /// </summary>
    private void RenderEidosThesisCheckBox(RenderTreeBuilder builder, int sequence, string? cssClass, bool value, Action<bool> setter, Expression<Func<bool>> valueExpression, MoriodotisiEidosThesis eidosThesis)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        if (cssClass is not null)
        {
            builder.AddAttribute(1, "class", cssClass);
        }
        builder.OpenComponent<TelerikCheckBox<bool>>(2);
        builder.AddAttribute(3, "Value", value);
        builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create(this, setter));
        builder.AddAttribute(5, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.OpenElement(6, "label");
        builder.AddAttribute(7, "class", "ml-1");
        builder.AddContent(8, EnumHelper.GetDescription(eidosThesis));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }
}
