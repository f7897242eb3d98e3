/*
 * Builds, in code rather than markup, a Blazor list of the employee entries of the retroactive-pay
 * record held by AnadromikaStateService. The list has a filters card, a paged Telerik grid, a
 * status legend, a details window and a delete confirmation. Filter selections are not stored in
 * fields: each Selected… property reads its value from SubsetRequest through FilterHelper and
 * writes it back by calling OnFilterChanged. LoadSubset fetches rows through the state service's
 * HTTP service, but only for a record with a positive Id. Each delete and each closing of the
 * details window calls UpdateSynolaAnadromikou before ReloadGridData, so the record's totals are
 * recalculated before the rows are shown again.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System.Globalization;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using OrganogrammaFiltersComponent = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls.OrganogrammaFilters;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

[Layout(typeof(LayoutChooser))]
public class AnadromikaErgazomenoiGroupedList : BaseList<AnadromikoErgazomenosListDto>
{
    /// <summary>
    /// Caption of the details window. OnDetailsModalOpen sets it from the selected entry's status,
    /// and OnDetailsModalClose clears it to an empty string.
    /// </summary>
    public string ModalTitle { get; set; } = "";

    #region Parameters
    [Parameter]
    public AnadromikaStateService AnadromikaStateService { get; set; }
    [Parameter]
    public EventCallback AfterComponenetRendered { get; set; }
    [Parameter]
    public bool SxetikaAnadromika { get; set; }
    #endregion
    #region Services
    [Inject]
    public PairsMisthodosiaHttpService PairsHttpService { get; set; }
    [Inject]
    public IToaster Toast { get; set; }
    #endregion
    #region Editing fields (boolean, modal etc.)
    /// <summary>
    /// True only when the record's status has a value and equals Anoichto. A null status gives
    /// false. This decides whether BuildActionsCell renders the delete button.
    /// </summary>
    public bool IsEditable => AnadromikaStateService.Anadromiko.KatastasiAnadromikou.HasValue ? AnadromikaStateService.Anadromiko.KatastasiAnadromikou.Value == KatastasiYpologismouAnadromikou.Anoichto : false;
    /// <summary>
    /// Bound to the details window's Visible attribute.
    /// </summary>
    public bool IsViewModalOpen { get; set; }
    /// <summary>
    /// Holds the entry waiting for confirmation. Any non-null value makes the ConfirmationDialog
    /// visible. Both confirm and cancel set it back to null.
    /// </summary>
    public int? IdToDelete { get; set; }
    #endregion
    #region Filters
    /// <summary>
    /// Status options built from the KatastasiAnadromikouErgazomenou enum descriptions. The Key is
    /// the enum value and the Value is the text.
    /// </summary>
    public List<Pair<int, string>> KatastaseisYpologismouErgazomenou { get; set; }
    public List<Pair<int, string>> EidiMisthodosias { get; set; }
    public List<Pair<int, string>> OmadesMisthodosias { get; set; }
    public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
    /// <summary>
    /// Handed to the organisation-chart filter component as its SelectedFilters.
    /// </summary>
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
    /// <summary>
    /// Starts true. The child component reports changes through IsSettingUpComponentChanged, which
    /// keeps the two in sync.
    /// </summary>
    public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
    public int? SelectedKatastaseisYpologismou
    {
        // The third argument is passed as false to every FilterHelper call here, so reads and
        // writes of the same key stay consistent.
        get => FilterHelper.GetFilterSingle<int?>(SubsetRequest, "Katastasi", false);
        // The setter stores nothing. It queues OnFilterChanged with the Katastasi key, and a
        // cleared combo box (null) sends a null filter value. It does not wait for that call, so
        // the getter shows the new value only once the filter update has been applied to
        // SubsetRequest.
        set => InvokeAsync(async () => await OnFilterChanged(new(
            "Katastasi",
            value.HasValue ? value.Value.ToString() : null)));
    }
    public List<int> SelectedEidiSymvasis
    {
        get => FilterHelper.GetFilterList<int>(SubsetRequest, "EidosSymvasis", false);
        // The selected list is converted by FilterHelper.EnumerableToPropertyFilterValue into one
        // filter value for the EidosSymvasis key. The two other list setters below follow the same
        // pattern.
        set => InvokeAsync(async () => await OnFilterChanged(new(
            "EidosSymvasis",
            FilterHelper.EnumerableToPropertyFilterValue(value, false))));
    }
    public List<int> SelectedOmadesMisthodosias
    {
        get => FilterHelper.GetFilterList<int>(SubsetRequest, "OmadaMisthodosias", false);
        set => InvokeAsync(async () => await OnFilterChanged(new(
            "OmadaMisthodosias",
            FilterHelper.EnumerableToPropertyFilterValue(value, false))));
    }
    public List<int> SelectedEidiMisthodosias
    {
        get => FilterHelper.GetFilterList<int>(SubsetRequest, "EidosMisthodosias", false);
        set => InvokeAsync(async () => await OnFilterChanged(new(
            "EidosMisthodosias",
            FilterHelper.EnumerableToPropertyFilterValue(value, false))));
    }
    #endregion
    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // The base runs first. Only the very first render raises AfterComponenetRendered, so later
        // re-renders after filtering or paging do not notify the parent again.
        await base.OnAfterRenderAsync(firstRender);
        
        if (firstRender)
            await AfterComponenetRendered.InvokeAsync();
    }
    protected override async Task OnInitializedAsync()
    {
        // Initial filters are added before any await, so they already exist when the lookup lists
        // start loading. The AnadromikoId filter always limits the rows to the current record.
        InitialFilters.Add(new PropertyFilter("AnadromikoId", AnadromikaStateService.Anadromiko.Id.ToString()));
        if (SxetikaAnadromika)
        {
            // In related mode the selected entry's id is sent as an extra filter alongside the
            // SxetikaAnadromika flag.
            InitialFilters.Add(new PropertyFilter("SxetikaAnadromika", "true"));
            InitialFilters.Add(new PropertyFilter("AnadromikoErgazomenosId", AnadromikaStateService.SelectedAnadromikoErgazomenosId.ToString()));
        }

        // The lookups load one after another. The contract types come from the cached call, while
        // the payroll kinds and groups are fetched on each initialization.
        KatastaseisYpologismouErgazomenou = EnumHelper.GetDescriptionsList<KatastasiAnadromikouErgazomenou>();
        EidiMisthodosias = await PairsHttpService.GetEidiMistodosiasAsync();
        OmadesMisthodosias = await PairsHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
    }

    public override async Task LoadSubset()
    {
        // When the record Id is 0 or less, no request is made and Subset keeps whatever it held
        // before.
        if (AnadromikaStateService.Anadromiko.Id > 0)
            Subset = await AnadromikaStateService.AnadromikaHttpService.GetAnadromikaErgazomenoiSubset(SubsetRequest);
    }

    public async Task DeleteAnadromikoErgazomenos()
    {
        // A null IdToDelete skips the server delete, but the totals are still refreshed and the
        // grid is still reloaded.
        if (IdToDelete.HasValue)
            await AnadromikaStateService.AnadromikaHttpService.DeleteAnadromikaErgazomenosById(IdToDelete.Value);

        await AnadromikaStateService.UpdateSynolaAnadromikou();
        // Clearing the id before the reload hides the confirmation dialog on the next render.
        IdToDelete = null;

        ReloadGridData();
    }

    public async Task DeleteErgazomenousMeMidenikaAnadromika()
    {
        // Sends only the record's Id, so the server decides which entries count as zero-amount.
        // The button that calls this is rendered only when the record's status is
        // OlokliromenosYpologismos.
        await AnadromikaStateService.AnadromikaHttpService.DeleteAnadromikaErgazomenoiMeMidenikaPosa(AnadromikaStateService.Anadromiko.Id);
        await AnadromikaStateService.UpdateSynolaAnadromikou();
        ReloadGridData();
    }

    /// <summary>
    /// Entry point for opening the details window from just an entry id, for example one taken from
    /// the query string that related-mode links put in the URL. The full entry is fetched first,
    /// because OnDetailsModalOpen needs both the employee id and the DTO.
    /// </summary>
    public async Task OpenModalWithPreselectedAnadromikoErgazomenosId(int anadromikoErgazomenosId)
    {
        var anadromikoErgazomenos = await AnadromikaStateService.AnadromikaHttpService.GetAnadromikoErgazomenosById(anadromikoErgazomenosId);

        if (anadromikoErgazomenos is not null)
            await OnDetailsModalOpen(anadromikoErgazomenos.ErgazomenosId, anadromikoErgazomenos);
        else
            Toast.Error($"Δε βρέθηκε AnadromikoErgazomenos με Id {anadromikoErgazomenosId}");
    }

    public async Task OnDetailsModalOpen(int ergazomenosId, AnadromikoErgazomenosListDto anadromikoErgazomenos)
    {
        // The selection is stored before EditErgaszomenosAnadromiko runs. The detail component
        // receives the same state service through its attribute, so it reads this selection from
        // there.
        AnadromikaStateService.SelectedAnadromikoErgazomenos = anadromikoErgazomenos;

        await AnadromikaStateService.EditErgaszomenosAnadromiko(ergazomenosId, anadromikoErgazomenos.Id);

        // The title includes the status description at the moment of opening, for example the
        // description of MerikosEksoflimeno. It is not updated while the window stays open.
        ModalTitle = $"Προβολή Υπολογισμένων Στοιχείων - Κατάσταση: {EnumHelper.GetDescription(anadromikoErgazomenos.Katastasi)}";
        IsViewModalOpen = true;
        // An explicit re-render makes the window appear even when the method is called from
        // outside one of this component's own UI events, such as by a parent through
        // OpenModalWithPreselectedAnadromikoErgazomenosId.
        StateHasChanged();
    }
    /// <summary>
    /// Wired to the window's VisibleChanged, so any visibility change reported by the window runs
    /// this close path. The bool it carries is ignored.
    /// </summary>
    public async Task OnDetailsModalClose()
    {
        AnadromikaStateService.SelectedAnadromikoErgazomenos = null;
        // Calculations done inside the details window can change the amounts, so the totals and
        // the grid are refreshed on close.
        await AnadromikaStateService.UpdateSynolaAnadromikou();
        ReloadGridData();

        IsViewModalOpen = false;
        ModalTitle = "";
        StateHasChanged();
    }

    #region Rendering
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // All amounts use Greek formatting for the currency format C, so 1234.5 renders as
        // "1.234,50 €".
        var cultureInfo = CultureInfo.GetCultureInfo("el-GR");

        builder.OpenComponent<EgLoader>(0);
        builder.AddAttribute(1, "IsLoading", IsLoading);
        builder.CloseComponent();

        // Filters card
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card mt-0 mb-0");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(6, "<h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
        // The bulk delete button appears only after the record's calculation has finished.
        if (AnadromikaStateService.Anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.OlokliromenosYpologismos)
        {
            builder.OpenElement(7, "button");
            builder.AddAttribute(8, "class", "btn btn-outline-light btn-sm mb-0");
            builder.AddAttribute(9, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, DeleteErgazomenousMeMidenikaAnadromika));
            builder.AddContent(10, "Διαγραφή Εργαζομένων με Μηδενικά Αναδρομικά");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.OpenElement(11, "div");
        builder.AddAttribute(12, "class", "card-body");

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "row");

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "col-8");
        builder.OpenComponent<OrganogrammaFiltersComponent>(17);
        builder.AddAttribute(18, "Class", "row");
        // The organisation-chart component can report one filter or several at once, and each path
        // has its own handler.
        builder.AddAttribute(19, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnFilterChanged));
        builder.AddAttribute(20, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, OnFiltersChanged));
        builder.AddAttribute(21, "SelectedFilters", OrganogrammaFilters);
        builder.AddAttribute(22, "IsTheseisVisible", false);
        builder.AddAttribute(23, "IsErgazomenoiVisible", true);
        builder.AddAttribute(24, "IsSettingUpComponent", IsSettingUpOrganogrammaFilters);
        builder.AddAttribute(25, "IsSettingUpComponentChanged", EventCallback.Factory.Create<bool>(this, value => IsSettingUpOrganogrammaFilters = value));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(26, "div");
        builder.AddAttribute(27, "class", "form-group col");
        builder.AddMarkupContent(28, "<label>ΑΦΜ</label>");
        builder.OpenElement(29, "input");
        builder.AddAttribute(30, "class", "form-control");
        builder.AddAttribute(31, "type", "text");
        // The AFM and AMKA inputs have no bound value. They only send a filter on change, which in
        // browsers fires when the text is committed, for example on blur. Clearing the box sends
        // an empty string, not null.
        builder.AddAttribute(32, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnFilterChanged(new PropertyFilter("afm", e?.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "form-group col-2");
        builder.AddMarkupContent(35, "<label>AMKA</label>");
        builder.OpenElement(36, "input");
        builder.AddAttribute(37, "class", "form-control");
        builder.AddAttribute(38, "type", "text");
        builder.AddAttribute(39, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, e => OnFilterChanged(new PropertyFilter("amka", e?.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(40, "div");
        builder.AddAttribute(41, "class", "row");

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "form-group col");
        builder.AddMarkupContent(44, "<label>Κατάσταση Υπολ. Εργ.</label>");
        // The combo box is typed int? so that the clear button can produce null, which the
        // Katastasi setter turns into a null filter value.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(45);
        builder.AddAttribute(46, "Class", "w-100");
        builder.AddAttribute(47, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(48, "Filterable", true);
        builder.AddAttribute(49, "Data", KatastaseisYpologismouErgazomenou);
        builder.AddAttribute(50, "ValueField", "Key");
        builder.AddAttribute(51, "TextField", "Value");
        builder.AddAttribute(52, "Placeholder", "Επιλογή...");
        builder.AddAttribute(53, "ClearButton", true);
        // Value, ValueChanged and ValueExpression together are the manual form of @bind-Value.
        // ValueExpression points at the same property that ValueChanged assigns.
        builder.AddAttribute(54, "Value", SelectedKatastaseisYpologismou);
        builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedKatastaseisYpologismou = value));
        builder.AddAttribute(56, "ValueExpression", (Expression<Func<int?>>)(() => SelectedKatastaseisYpologismou));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(57, "div");
        builder.AddAttribute(58, "class", "form-group col");
        builder.AddMarkupContent(59, "<label>Είδος Σύμβασης</label>");
        builder.OpenComponent<TelerikMultiSelect<EidosSymvasisBaseDto, int>>(60);
        builder.AddAttribute(61, "Class", " w-100");
        builder.AddAttribute(62, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(63, "Filterable", true);
        builder.AddAttribute(64, "AutoClose", false);
        builder.AddAttribute(65, "Data", EidiSymvasis);
        builder.AddAttribute(66, "ValueField", "Id");
        builder.AddAttribute(67, "TextField", "Perigrafi");
        builder.AddAttribute(68, "Placeholder", "Επιλογή...");
        builder.AddAttribute(69, "ClearButton", true);
        builder.AddAttribute(70, "Value", SelectedEidiSymvasis);
        builder.AddAttribute(71, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => SelectedEidiSymvasis = value));
        builder.AddAttribute(72, "ValueExpression", (Expression<Func<List<int>>>)(() => SelectedEidiSymvasis));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(73, "div");
        builder.AddAttribute(74, "class", "form-group col");
        builder.AddMarkupContent(75, "<label>Ομάδα Μισθοδοσίας</label>");
        // The helper takes 13 sequence numbers, from sequence to sequence + 12. Starting at 76, it
        // uses 76 to 88, so the next block starts at 90. Starting at 93, it uses 93 to 105, which
        // stays below the grid card's 110.
        AddPairsMultiSelect(builder, 76, OmadesMisthodosias, SelectedOmadesMisthodosias,
            value => SelectedOmadesMisthodosias = value, () => SelectedOmadesMisthodosias);
        builder.CloseElement();

        builder.OpenElement(90, "div");
        builder.AddAttribute(91, "class", "form-group col");
        builder.AddMarkupContent(92, "<label>Είδος Μισθοδοσίας</label>");
        AddPairsMultiSelect(builder, 93, EidiMisthodosias, SelectedEidiMisthodosias,
            value => SelectedEidiMisthodosias = value, () => SelectedEidiMisthodosias);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Grid card
        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(112, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-users mr-1\"></i>Εργαζόμενοι</h4></div>");
        builder.OpenComponent<TelerikGrid<AnadromikoErgazomenosListDto>>(113);
        builder.AddAttribute(114, "Pageable", true);
        builder.AddAttribute(115, "Sortable", true);
        builder.AddAttribute(116, "Resizable", true);
        builder.AddAttribute(117, "PageSize", SelectedPageSize);
        builder.AddAttribute(118, "EnableLoaderContainer", false);
        // Rows are not passed as Data. The grid asks ReadItems for each page, sort or reload.
        builder.AddAttribute(119, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        // The culture is captured once per render and passed into every currency template.
        builder.AddAttribute(120, "GridColumns", (RenderFragment)(columns => BuildGridColumns(columns, cultureInfo)));
        // Keeps the grid instance in Grid each time the grid renders.
        builder.AddComponentReferenceCapture(121, grid => Grid = (TelerikGrid<AnadromikoErgazomenosListDto>)grid);
        builder.CloseComponent();
        builder.CloseElement();

        // Legend and page size
        builder.OpenElement(122, "div");
        builder.AddAttribute(123, "class", "d-flex align-items-start justify-content-between mt-1");
        // The legend lists the same icon and colour pairs that the status column's switch renders
        // for each KatastasiAnadromikouErgazomenou value.
        builder.AddMarkupContent(124, "<div class=\"my-1 w-100\"><b>Κατάσταση Αναδρομικού Εργαζομένου: </b>\r\n        <span class=\"mr-1\"><i class=\"fas fa-plus-circle k-color-info\"></i> Νέο</span>\r\n        <span><i class=\"fas fa-check-circle k-color-success\"></i> Ολοκληρώθηκε</span>\r\n        <span><i class=\"fas fa-times-circle k-color-error\"></i> Σφάλμα</span>\r\n        <span class=\"mr-1\"><i class=\"fas fa-clock k-color-primary\"></i> Μερικώς Εξοφλημένο</span>\r\n        <span class=\"mr-1\"><i class=\"fas fa-lock k-color-dark\"></i> Εξοφλημένο</span></div>");
        builder.OpenComponent<EgMultiToggleButton>(125);
        // The page size chosen here goes through PageSizeChanged, and the grid reads
        // SelectedPageSize as its PageSize.
        builder.AddAttribute(126, "Data", AvailablePageSizes);
        builder.AddAttribute(127, "Class", "w-75");
        builder.AddAttribute(128, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(129, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, ps => PageSizeChanged(ps)));
        builder.CloseComponent();
        builder.CloseElement();

        // Details window
        builder.OpenComponent<TelerikWindow>(130);
        builder.AddAttribute(131, "Modal", true);
        builder.AddAttribute(132, "Class", "eg-modal-window");
        builder.AddAttribute(133, "Width", "95%");
        builder.AddAttribute(134, "Height", "95%");
        builder.AddAttribute(135, "Visible", IsViewModalOpen);
        builder.AddAttribute(136, "Centered", true);
        builder.AddAttribute(137, "Draggable", false);
        builder.AddAttribute(138, "VisibleChanged", EventCallback.Factory.Create<bool>(this, OnDetailsModalClose));
        builder.AddAttribute(139, "WindowTitle", (RenderFragment)(title =>
        {
            title.OpenElement(0, "div");
            title.AddAttribute(1, "class", "w-100 d-flex justify-content-between align-items-center");
            title.OpenElement(2, "strong");
            title.AddContent(3, ModalTitle);
            title.CloseElement();
            title.CloseElement();
        }));
        builder.AddAttribute(140, "WindowContent", (RenderFragment)(content =>
        {
            // The detail view gets the same state service instance, so it sees
            // SelectedAnadromikoErgazomenos as set by OnDetailsModalOpen.
            content.OpenComponent<AnadromikoErgazomenosDetail>(0);
            content.AddAttribute(1, "AnadromikaStateService", AnadromikaStateService);
            content.CloseComponent();
        }));
        builder.AddAttribute(141, "WindowActions", (RenderFragment)(actions =>
        {
            // The window's Close action is the only built-in action. Using it changes visibility,
            // which leads to OnDetailsModalClose.
            actions.OpenComponent<WindowAction>(0);
            actions.AddAttribute(1, "Name", "Close");
            actions.CloseComponent();
        }));
        builder.CloseComponent();

        // Delete confirmation
        builder.OpenComponent<ConfirmationDialog>(142);
        // On confirm the delete runs for the stored id. On cancel the id is cleared, which hides
        // the dialog again.
        builder.AddAttribute(143, "OnConfirm", EventCallback.Factory.Create(this, DeleteAnadromikoErgazomenos));
        builder.AddAttribute(144, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(145, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(146, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Εργαζόμενο απο τα Αναδρομικά;");
        builder.AddAttribute(147, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Renders a multi-select over Pair lists with Key as value and Value as text. It uses sequence
    /// numbers from sequence to sequence + 12, so callers must leave that gap free.
    /// </summary>
    private void AddPairsMultiSelect(RenderTreeBuilder builder, int sequence, List<Pair<int, string>> data, List<int> value,
        Action<List<int>> valueChanged, Expression<Func<List<int>>> valueExpression)
    {
        builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(sequence);
        builder.AddAttribute(sequence + 1, "Class", "w-100");
        builder.AddAttribute(sequence + 2, "AutoClose", false);
        builder.AddAttribute(sequence + 3, "Data", data);
        builder.AddAttribute(sequence + 4, "ValueField", "Key");
        builder.AddAttribute(sequence + 5, "TextField", "Value");
        builder.AddAttribute(sequence + 6, "Placeholder", "Επιλογή...");
        builder.AddAttribute(sequence + 7, "ClearButton", true);
        builder.AddAttribute(sequence + 8, "Filterable", true);
        builder.AddAttribute(sequence + 9, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(sequence + 10, "Value", value);
        builder.AddAttribute(sequence + 11, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, valueChanged));
        builder.AddAttribute(sequence + 12, "ValueExpression", valueExpression);
        builder.CloseComponent();
    }

    /// <summary>
    /// Uses steps of 10 between columns. AddGridColumn takes sequence to sequence + 3 and
    /// AddCurrencyColumn takes sequence to sequence + 4, so for example 80 to 84 never overlaps 90.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns, CultureInfo cultureInfo)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddAttribute(1, "Field", "Katastasi");
        columns.AddAttribute(2, "Title", "");
        columns.AddAttribute(3, "Width", "80px");
        // The status icon column. Each case uses its own sequence number inside the cell, and a
        // status with no case leaves the centred div empty.
        columns.AddAttribute(4, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as AnadromikoErgazomenosListDto;
            cell.OpenElement(0, "div");
            cell.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");
            switch (item.Katastasi)
            {
                case KatastasiAnadromikouErgazomenou.Neo:
                    cell.AddMarkupContent(2, "<i class=\"fas fa-plus-circle k-color-info\"></i>");
                    break;
                case KatastasiAnadromikouErgazomenou.Ypologismeno:
                    cell.AddMarkupContent(3, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                    break;
                case KatastasiAnadromikouErgazomenou.Sfalma:
                    cell.AddMarkupContent(4, "<i class=\"fas fa-times-circle k-color-error\"></i>");
                    break;
                case KatastasiAnadromikouErgazomenou.Eksoflimeno:
                    cell.AddMarkupContent(5, "<i class=\"fas fa-lock k-color-dark\"></i>");
                    break;
                case KatastasiAnadromikouErgazomenou.MerikosEksoflimeno:
                    cell.AddMarkupContent(6, "<i class=\"fas fa-clock k-color-primary\"></i>");
                    break;
            }
            cell.CloseElement();
        }));
        columns.CloseComponent();

        // The record description is shown when no record Id is set, or in related mode, where each
        // row carries its own AnadromikoId, as the action link uses.
        if (AnadromikaStateService.Anadromiko.Id == 0 || SxetikaAnadromika)
            AddGridColumn(columns, 10, "AnadromikoPerigrafi", "Αναδρομικό", "200px");

        // In related mode the code, AFM, name and father's-name columns are left out entirely.
        if (!SxetikaAnadromika)
        {
            AddGridColumn(columns, 20, "Kodikos", "Κωδικός", "200px");
            AddGridColumn(columns, 30, "Afm", "ΑΦΜ", "200px");

            columns.OpenComponent<GridColumn>(40);
            columns.AddAttribute(41, "Title", "Ονοματεπώνυμο");
            columns.AddAttribute(42, "Width", "300px");
            columns.AddAttribute(43, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as AnadromikoErgazomenosListDto;
                cell.OpenElement(0, "a");
                cell.AddAttribute(1, "class", "btn btn-primary btn-sm m-0 text-white");
                cell.AddAttribute(2, "style", "padding: 0 0.25rem;");
                // Opens the employee's page in a new tab, so the list and its filters stay as they
                // are.
                cell.AddAttribute(3, "href", $"/m/Ergazomenos/{item.ErgazomenosId}");
                cell.AddAttribute(4, "target", "_blank");
                cell.AddMarkupContent(5, "<i class=\"fas fa-user-edit\"></i>");
                cell.CloseElement();
                cell.AddContent(6, " ");
                cell.AddContent(7, item.Onoma);
                cell.AddContent(8, " ");
                cell.AddContent(9, item.Eponimo);
            }));
            columns.CloseComponent();

            AddGridColumn(columns, 50, "OnomaPatros", "Πατρώνυμο", "200px");
        }

        // The two related-payroll columns are shown only for records that are not
        // ChirokinitoAnadromiko.
        if (!AnadromikaStateService.Anadromiko.ChirokinitoAnadromiko)
        {
            AddGridColumn(columns, 60, "EpilegmenoiSxetikoiYpologismenoiMisthodosion", "Επιλεγμένες Σχετικές Μισθοδοσίες", "200px");
            AddGridColumn(columns, 70, "SynoloSxetikonYpologismenonMisthodosion", "Σχετικές Μισθοδοσίες", "200px");
        }

        // Each currency column keeps Field for sorting but formats the value from the delegate, so
        // the title text and the property are set independently.
        AddCurrencyColumn(columns, 80, "PliromenoPoso", "Πλρωμένο Ποσό", cultureInfo, item => item.PliromenoPoso);
        AddCurrencyColumn(columns, 90, "SynolaApodoxwn", "Αποδοχές", cultureInfo, item => item.SynolaApodoxwn);
        AddCurrencyColumn(columns, 100, "SynolaErgodotikwnEisforwn", "Εργοδοτικές Εισφορές", cultureInfo, item => item.SynolaErgodotikwnEisforwn);
        AddCurrencyColumn(columns, 110, "SynolaKratisewn", "Κρατήσεις", cultureInfo, item => item.SynolaKratisewn);
        AddCurrencyColumn(columns, 120, "SynolaForwn", "Φόροι", cultureInfo, item => item.SynolaForwn);
        AddCurrencyColumn(columns, 130, "SynoloPliroteo", "Πληρωτέο", cultureInfo, item => item.SynoloPliroteo);

        AddGridColumn(columns, 140, "Sfalma", "Σφάλμα", "250px");

        columns.OpenComponent<GridColumn>(150);
        columns.AddAttribute(151, "Field", "ErgazomenosId");
        columns.AddAttribute(152, "Title", "Ενέργειες");
        columns.AddAttribute(153, "Width", "150px");
        columns.AddAttribute(154, "Resizable", false);
        // Locked keeps the actions column in view while the wide grid scrolls horizontally, and
        // Resizable false fixes it at 150px.
        columns.AddAttribute(155, "Locked", true);
        columns.AddAttribute(156, "Template", (RenderFragment<object>)(context => cell => BuildActionsCell(cell, context as AnadromikoErgazomenosListDto)));
        columns.CloseComponent();
    }

    private void BuildActionsCell(RenderTreeBuilder cell, AnadromikoErgazomenosListDto itm)
    {
        // In related mode the only action is a link to the entry's own record page, with
        // AnadromikoErgazomenosId in the query string. The early return keeps the view and delete
        // buttons out of these rows.
        if (SxetikaAnadromika)
        {
            cell.OpenComponent<NavLink>(0);
            cell.AddAttribute(1, "target", "_blank");
            cell.AddAttribute(2, "href", $"/m/anadromika/{itm.AnadromikoId}?AnadromikoErgazomenosId={itm.Id}");
            cell.AddAttribute(3, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(0, "<i class=\"fas fa-eye\"></i>")));
            cell.CloseComponent();
            return;
        }

        cell.OpenElement(4, "button");
        cell.AddAttribute(5, "class", "my-0 btn btn-sm btn-outline-primary mr-1");
        // The view button passes both the employee id and the row DTO to OnDetailsModalOpen.
        cell.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDetailsModalOpen(itm.ErgazomenosId, itm)));
        cell.AddMarkupContent(7, "<i class=\"fas fa-eye\"></i>");
        cell.CloseElement();

        if (IsEditable)
        {
            cell.OpenElement(8, "button");
            cell.AddAttribute(9, "class", "my-0 btn btn-sm btn-outline-danger");
            // The button only stores the row id. The actual delete waits for confirmation in the
            // dialog that this value makes visible.
            cell.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => IdToDelete = itm.Id));
            cell.AddMarkupContent(11, "<i class=\"fas fa-trash-alt\"></i>");
            cell.CloseElement();
        }
    }

    /// <summary>
    /// Adds a plain bound column and takes four sequence numbers, from sequence to sequence + 3.
    /// </summary>
    private static void AddGridColumn(RenderTreeBuilder columns, int sequence, string field, string title, string width)
    {
        columns.OpenComponent<GridColumn>(sequence);
        columns.AddAttribute(sequence + 1, "Field", field);
        columns.AddAttribute(sequence + 2, "Title", title);
        columns.AddAttribute(sequence + 3, "Width", width);
        columns.CloseComponent();
    }

    /// <summary>
    /// Adds a right-aligned currency column and takes five sequence numbers, from sequence to
    /// sequence + 4.
    /// </summary>
    private static void AddCurrencyColumn(RenderTreeBuilder columns, int sequence, string field, string title, CultureInfo cultureInfo,
        Func<AnadromikoErgazomenosListDto, object> value)
    {
        columns.OpenComponent<GridColumn>(sequence);
        columns.AddAttribute(sequence + 1, "Field", field);
        columns.AddAttribute(sequence + 2, "Title", title);
        columns.AddAttribute(sequence + 3, "Width", "200px");
        columns.AddAttribute(sequence + 4, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as AnadromikoErgazomenosListDto;
            cell.OpenElement(0, "div");
            cell.AddAttribute(1, "class", "text-right");
            // Formats with C under the given culture. The delegate returns object, so
            // string.Format formats the boxed amount, for example 1234.5 as "1.234,50 €" under
            // el-GR.
            cell.AddContent(2, string.Format(cultureInfo, "{0:C}", value(item)));
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }
    #endregion
}
