/*
 * Shows a page of employees that can be filtered and paged, and serves either as an edit list or
 * as a multi-select picker. OnInitialized builds the filter request, either from the SubsetRequest
 * parameter or from a clone of the stored list state. It also derives the organisational filters,
 * default column filters and sorts from that request. The table calls OnLoadSubset to fetch each
 * page through the HTTP service, and the filter panel forwards its changes to the table through
 * the captured DataTable reference. Deletion goes in two steps: the trash button stores
 * IdToDelete, which opens the confirmation dialog, and confirming deletes the employee and reloads
 * the grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Authorization;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;

/// <summary>
/// The route, layout and authorization attributes make this class a routable page as well as a
/// component that other pages can embed with parameters.
/// </summary>
[Authorize]
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Ergazomenoi")]
public class ErgazomenosList : ComponentBase
{
    /// <summary>
    /// HTML markup shown inside the tooltip of both info column headers that InfoHeaderTemplate
    /// builds.
    /// </summary>
    private const string LatestSymvasiInfoText =
        "<p>Όταν η κατάσταση του εργαζομένου είναι Ανενεργός η στήλη αναφέρεται στην Τελευταία Χρονικά Σύμβαση</p>";

    /// <summary>
    /// Must be supplied by an ancestor, because OnInitialized reads it without checking for null.
    /// </summary>
    [CascadingParameter]
    public AppFiltersStateStore AppFiltersStateStore { get; set; }

    /// <summary>
    /// Passed to no child in BuildRenderTree, so setting it has no effect on this component's
    /// output.
    /// </summary>
    [Parameter]
    public bool ErgazomenoiSelectionCompletedEnabled { get; set; } = true;
    [Parameter]
    public EventCallback<List<ErgazomenosProsopikoListDto>> ErgazomenoiSelectionCompleted { get; set; }
    [Parameter]
    public bool SelectAdditionalFiltersByDefault { get; set; }
    /// <summary>
    /// Any value other than EditMode, including null, selects picker behaviour: multiple selection,
    /// no create link and no actions column.
    /// </summary>
    [Parameter]
    public ErgazomenosListMode? Mode { get; set; } = ErgazomenosListMode.EditMode;
    /// <summary>
    /// When the host supplies a request, that request is used as is and the stored list state is
    /// not read for it.
    /// </summary>
    [Parameter]
    public SubsetRequest SubsetRequest { get; set; }
    [Parameter]
    public bool ShowReportsAndActions { get; set; } = true;
    [Parameter]
    public RenderFragment UpperLeftSideFragment { get; set; }
    /// <summary>
    /// Ids to preselect; they are matched against each page as it loads.
    /// </summary>
    [Parameter]
    public List<int> SelectedErgazomenoiIds { get; set; } = new();

    [Inject]
    public ErgazomenosProsopikoHttpService ErgazomenosHttpService { get; set; }
    /// <summary>
    /// Non-null only while the delete confirmation is pending; it drives the dialog's Visible
    /// attribute.
    /// </summary>
    public int? IdToDelete { get; set; }
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
    /// <summary>
    /// Left null until OnInitialized fills it.
    /// </summary>
    public List<PropertyFilter> InitialFilters { get; set; }
    public List<PropertySort> InitialSorts { get; set; }
    public EgDataTable<ErgazomenosProsopikoListDto> DataTable { get; set; }
    public Subset<ErgazomenosProsopikoListDto> Subset { get; set; }
    /// <summary>
    /// Replaced by the table through SelectedItemsChanged and rebuilt by OnLoadSubset when
    /// preselected ids exist.
    /// </summary>
    public IEnumerable<ErgazomenosProsopikoListDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();
    /// <summary>
    /// Toggles the AFM, AMKA, Klimakio and Vathmos columns and moves the actions column.
    /// </summary>
    public bool IsExtraColumnsVisible { get; set; }
    public bool IsExcelExporting { get; set; }
    /// <summary>
    /// Filter names passed to the table as required; OnInitialized adds meYpagomenesMonades to it
    /// when organogramma ids exist.
    /// </summary>
    public List<string> RequiredFilters { get; set; } = new();
    public bool Render { get; set; } = false;

    protected override void OnInitialized()
    {
        var filtersState = AppFiltersStateStore.GetState("ErgazomenosProsopikoList");

        // Uses a Clone of the stored request rather than the stored instance itself.
        SubsetRequest ??= filtersState.SubsetRequest.Clone();

        // Each GetFilter call reads a value from the request by name, passing createFilter: true.
        // The resulting DTO is handed to the filter panel as its current selection.
        OrganogrammaFilters = new OrganogrammaFiltersDto()
        {
            OrganogrammaIds = SubsetRequest.GetFilterList<int>("organogrammaIds", createFilter: true),
            MonadesIds = SubsetRequest.GetFilterList<int>("monadesIds", createFilter: true),
            MeYpagomenesMonades = SubsetRequest.GetFilterSingle<bool>("meYpagomenesMonades", createFilter: true),
            ErgazomenoiIds = SubsetRequest.GetFilterList<int>("ergazomenoiIds", createFilter: true),
            Onoma = SubsetRequest.GetFilterSingle<string>("onoma", createFilter: true),
            Eponimo = SubsetRequest.GetFilterSingle<string>("eponimo", createFilter: true),
        };

        // The null-coalescing assignment keeps any list that was already set, and AddRange then
        // appends the defaults to it.
        InitialFilters ??= new();
        // Values are strings. The status filter uses the enum's numeric value, and the flags come
        // from true.ToString(), which is "True".
        InitialFilters.AddRange(new List<PropertyFilter>()
        {
            new("KatastasiErgazomenou", ((int)KatastasiErgazomenou.Energos).ToString()),
            new("VareaStinEnergiSymvasi", true.ToString()),
            new("EidosSymvasisStinEnergiSymvasi", true.ToString()),
            new("EidosApascholisisStinEnergiSymvasi", true.ToString()),
            new("KatigoriaEkpaidefsisStinEnergiSymvasi", true.ToString()),
            new("EidosErgazomenouStinEnergiSymvasi", true.ToString()),
            new("KladosStinEnergiSymvasi", true.ToString()),
            new("EidikotitaStinEnergiSymvasi", true.ToString()),
            new("EtiketesSymvasisStinEnergiSymvasi", true.ToString()),
            new("ImerominiaSymvasisStinTeleftaiaSymvasi", true.ToString())
        });

        // Sorts by surname, then by first name as a tie-breaker, with false as the second argument
        // for both.
        InitialSorts = new List<PropertySort>
        {
            new("Eponimo", false),
            new("Onoma", false)
        };
        // The `== true` comparison treats a null list the same as an empty one, so the required
        // filter is added only when at least one id exists.
        if (OrganogrammaFilters.OrganogrammaIds?.Any() == true)
            RequiredFilters.Add("meYpagomenesMonades");
    }

    protected override void OnAfterRender(bool firstRender)
    {
        base.OnAfterRender(firstRender);
        if (firstRender)
            Render = true;
    }

    /// <summary>
    /// The table invokes this through the OnLoadSubset callback whenever it needs data for the
    /// current SubsetRequest.
    /// </summary>
    public async Task OnLoadSubset()
    {
        Subset = await ErgazomenosHttpService.GetListSubsetSnapshot(SubsetRequest);

        //An epilegmena Ergazomenoi apo to Service 
        if (SelectedErgazomenoiIds?.Any() == true)
        {
            // Selection is rebuilt only from rows in the loaded page. For example, ids {3, 7} with
            // a page holding rows 3 and 5 give a selection of row 3 alone.
            var selectedErgazomenoi =
                Subset?.Data?
                    .Where(e => SelectedErgazomenoiIds.Contains(e.Id));

            // Copying into a List evaluates the Where once, so the selection does not change later
            // along with SelectedErgazomenoiIds.
            SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>(selectedErgazomenoi);
        }

        // The table reads Subset as soon as this returns; when the answer came at once, inside a
        // render, the re-render below is only queued, so the subset is handed to the table here.
        if (DataTable != null) DataTable.Subset = Subset;
        StateHasChanged();
    }

    /// <summary>
    /// Invoked by the dialog's OnConfirm. The dialog stays hidden whenever IdToDelete is null.
    /// </summary>
    private async Task DeleteErgazomeno()
    {
        if (IdToDelete.HasValue)
        {
            await ErgazomenosHttpService.Delete(IdToDelete.Value);
            IdToDelete = null;
            // Clearing IdToDelete first means the dialog is hidden on the re-render that follows
            // the reload. If Delete throws, these lines do not run and the dialog stays open.
            DataTable.ReloadGridData();
        }
    }

    /// <summary>
    /// Hands the parent a List copy of the table's selection.
    /// </summary>
    private async Task CompleteErgazomenoiSelection(IEnumerable<ErgazomenosProsopikoListDto> selectedErgazomenoi)
    {
        await ErgazomenoiSelectionCompleted.InvokeAsync(selectedErgazomenoi.ToList());
    }

    /// <summary>
    /// As an EventCallback handler, the component re-renders while the download is awaited, so the
    /// table sees IsExcelExporting set to true during the export and false afterwards.
    /// </summary>
    private async Task OnExportExcelClicked()
    {
        IsExcelExporting = true;
        // Clones the current request and passes the total row count of the last loaded subset, so
        // the export request is not limited to the page on screen.
        var subsetRequest = SubsetRequest.Clone(Subset.TotalLength);
        await ErgazomenosHttpService.DownloadErgazomenoiProsopikouExcel(subsetRequest);
        IsExcelExporting = false;
    }

    /// <summary>
    /// Markup is built by hand, so each sequence number must stay a fixed literal per call site;
    /// conditional branches keep their own numbers for the diff to match nodes correctly.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        var isEditMode = Mode == ErgazomenosListMode.EditMode;

        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Λίστα Εργαζομένων")));
        builder.CloseComponent();

        builder.OpenElement(3, "section");
        // The filter panel is rendered only when a request exists.
        if (SubsetRequest != null)
        {
            builder.OpenComponent<ErgazomenosFilters>(4);
            builder.AddAttribute(5, "SubsetRequest", SubsetRequest);
            builder.AddAttribute(6, "SelectedOrganogrammaFilters", OrganogrammaFilters);
            // Both filter callbacks are forwarded to the table instance captured at sequence 49.
            builder.AddAttribute(7, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this,
                async filter => await DataTable?.OnFilterChanged(filter)));
            builder.AddAttribute(8, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this,
                async filters => await DataTable?.OnFiltersChanged(filters)));
            builder.AddAttribute(9, "ShowReportsAndActions", ShowReportsAndActions);
            builder.AddAttribute(10, "SelectAdditionalFiltersByDefault", SelectAdditionalFiltersByDefault);
            builder.AddAttribute(11, "HrApp", HrApp.Prosopiko);
            builder.CloseComponent();
        }

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "card");

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(16, "<h4 class=\"card-title\"><i class=\"fas fa-users mr-1\"></i> Εργαζόμενοι</h4>");
        if (isEditMode)
        {
            builder.OpenComponent<NavLink>(17);
            builder.AddAttribute(18, "class", "btn btn-outline-light btn-sm my-auto");
            builder.AddAttribute(19, "href", "/Ergazomenos/Create");
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(link =>
                link.AddMarkupContent(21, "<i class=\"fas fa-plus mr-1\"></i> Δημιουργία")));
            builder.CloseComponent();
        }
        builder.CloseElement();

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "card-body");

        builder.OpenComponent<EgDataTable<ErgazomenosProsopikoListDto>>(24);
        builder.AddAttribute(25, "Pageable", true);
        // Selection is enabled only outside edit mode, where the list acts as a picker.
        builder.AddAttribute(26, "GridSelectionMode", isEditMode ? GridSelectionMode.None : GridSelectionMode.Multiple);
        builder.AddAttribute(27, "SubsetRequest", SubsetRequest);
        builder.AddAttribute(28, "InitialFilters", InitialFilters);
        builder.AddAttribute(29, "InitialSorts", InitialSorts);
        builder.AddAttribute(30, "RequiredFilters", RequiredFilters);
        // Each page load goes through this callback, and the result flows back in through the
        // Subset attribute below.
        builder.AddAttribute(31, "OnLoadSubset", EventCallback.Factory.Create(this, OnLoadSubset));
        builder.AddAttribute(32, "Subset", Subset);
        builder.AddAttribute(33, "SelectionCompleted",
            EventCallback.Factory.Create<IEnumerable<ErgazomenosProsopikoListDto>>(this, CompleteErgazomenoiSelection));
        builder.AddAttribute(34, "ListUniqueId", "ErgazomenosProsopikoList");
        builder.AddAttribute(35, "InitialTryGetStoredFiltersState", false);
        builder.AddAttribute(36, "ExcelExportEnabled", true);
        // The name is computed on every render, so it carries the current Ticks value at the time
        // the table last re-rendered.
        builder.AddAttribute(37, "ExcelExportFileName", $"ergazomenoi-Pros_{DateTime.Now.Ticks}");
        builder.AddAttribute(38, "OnExportExcelClicked", EventCallback.Factory.Create(this, OnExportExcelClicked));
        // Reflects the flag set and cleared around the download in OnExportExcelClicked.
        builder.AddAttribute(39, "IsExcelExporting", IsExcelExporting);
        // Flipping the flag and calling StateHasChanged re-runs RenderGridColumns with the extra
        // columns added or removed.
        builder.AddAttribute(40, "OnShowKrimenesStilesClicked", EventCallback.Factory.Create(this, () =>
        {
            IsExtraColumnsVisible = !IsExtraColumnsVisible;
            StateHasChanged();
        }));
        // Together with SelectedItemsChanged, this forms a two-way binding on the selection.
        builder.AddAttribute(41, "SelectedItems", SelectedErgazomenoi);
        builder.AddAttribute(42, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<ErgazomenosProsopikoListDto>>(this,
            value => SelectedErgazomenoi = value));
        // Columns are built by RenderGridColumns on each render, so they follow
        // IsExtraColumnsVisible and Mode.
        builder.AddAttribute(43, "GridColumnsFragment", (RenderFragment)RenderGridColumns);
        builder.AddAttribute(44, "LabelsFragment", (RenderFragment)(labels =>
        {
            labels.AddMarkupContent(45, "<span class=\"badge badge-light mr-1\"><i class=\"far fa-check-circle text-success fa-lg\"></i> <strong>Ενεργός</strong></span> ");
            labels.AddMarkupContent(46, "<span class=\"badge badge-light\"><i class=\"far fa-times-circle text-danger fa-lg\"></i> <strong>Ανενεργός</strong></span>");
        }));
        builder.AddAttribute(47, "SelectionLeftSideFragment", (RenderFragment)(left => left.AddContent(48, UpperLeftSideFragment)));
        // The reference is only assigned once the table has rendered, so DataTable is null during
        // the first BuildRenderTree.
        builder.AddComponentReferenceCapture(49, component => DataTable = (EgDataTable<ErgazomenosProsopikoListDto>)component);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenComponent<ConfirmationDialog>(50);
        builder.AddAttribute(51, "OnConfirm", EventCallback.Factory.Create(this, DeleteErgazomeno));
        // Cancel clears IdToDelete, which hides the dialog again.
        builder.AddAttribute(52, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(53, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
        builder.AddAttribute(54, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον εργαζόμενο;");
        builder.AddAttribute(55, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Column order depends on the flags: with the extra columns shown, actions come after Vathmos
    /// (sequence 20); otherwise they come last (sequence 34). The two sequence numbers let the diff
    /// tell the two positions apart.
    /// </summary>
    private void RenderGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", "Katastasi");
        builder.AddAttribute(2, "Title", "Κατάσταση");
        builder.AddAttribute(3, "Width", "80px");
        builder.AddAttribute(4, "Template", (RenderFragment<object>)(context => cell =>
        {
            // The grid passes each row as object, so it is cast back with `as` before its fields
            // are read.
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            cell.OpenElement(0, "div");
            cell.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");
            if (ergazomenos.Katastasi == KatastasiErgazomenou.Energos)
                cell.AddMarkupContent(2, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
            else
                cell.AddMarkupContent(3, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
            cell.CloseElement();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(5);
        builder.AddAttribute(6, "Field", "Kodikos");
        builder.AddAttribute(7, "Title", "Κωδ.");
        builder.AddAttribute(8, "Width", "100px");
        builder.AddAttribute(9, "Template", (RenderFragment<object>)(context => cell =>
        {
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            cell.OpenElement(0, "div");
            cell.AddAttribute(1, "class", "d-flex flex-column");
            cell.OpenElement(2, "span");
            cell.AddContent(3, ergazomenos.Kodikos);
            cell.CloseElement();
            // The old code appears as a second line only when it is not blank. For example,
            // Kodikos "A12" with PaliosKodikos "77" shows "A12" over "(Π.Κ. 77)".
            if (!string.IsNullOrWhiteSpace(ergazomenos.PaliosKodikos))
            {
                cell.OpenElement(4, "span");
                cell.AddContent(5, "(Π.Κ. " + ergazomenos.PaliosKodikos + ")");
                cell.CloseElement();
            }
            cell.CloseElement();
        }));
        builder.CloseComponent();

        AddColumn(builder, 10, "Eponimo", "Επώνυμο", "150px");
        AddColumn(builder, 11, "Onoma", "Όνομα", "150px");
        AddColumn(builder, 12, "OnomaPatros", "Όνομα Πατέρα", "150px");
        AddColumn(builder, 13, "OnomaMitros", "Όνομα Μητέρας", "150px");
        if (IsExtraColumnsVisible)
        {
            AddColumn(builder, 14, "Afm", "Α.Φ.Μ.", "100px");
            AddColumn(builder, 15, "Amka", "Α.Μ.Κ.Α", "120px");
        }
        AddColumn(builder, 16, "KladosPerigrafi", "Κλάδος", "200px");
        AddColumn(builder, 17, "EidikotitaPerigrafi", "Ειδικότητα", "200px");
        if (IsExtraColumnsVisible)
        {
            AddColumn(builder, 18, "KlimakioPerigrafi", "Κλιμάκιο", "200px");
            AddColumn(builder, 19, "VathmosPerigrafi", "Βαθμός", "200px");
            // With the extra columns visible, the actions column comes right after Vathmos in
            // edit mode.
            if (Mode == ErgazomenosListMode.EditMode)
                AddActionsColumn(builder, 20);
        }

        // This column and the next cannot be sorted, and their headers carry an info icon whose
        // tooltip shows LatestSymvasiInfoText.
        builder.OpenComponent<GridColumn>(21);
        builder.AddAttribute(22, "Field", "TrexousaSymvasiEidosSymvasisPerigrafi");
        builder.AddAttribute(23, "Title", "Τρέχουσα Σύμβαση");
        builder.AddAttribute(24, "Width", "200px");
        builder.AddAttribute(25, "Sortable", false);
        builder.AddAttribute(26, "HeaderTemplate", InfoHeaderTemplate("Τρέχουσα Σύμβαση", "info-latest-symvasi-eidos"));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(27);
        builder.AddAttribute(28, "Field", "KatigoriaEkpaidefsis");
        builder.AddAttribute(29, "Title", "Κατηγορία εκπαίδευσης");
        builder.AddAttribute(30, "Width", "200px");
        builder.AddAttribute(31, "Sortable", false);
        builder.AddAttribute(32, "HeaderTemplate", InfoHeaderTemplate("Κατηγορία εκπαίδευσης", "info-latest-symvasi-ke"));
        builder.AddAttribute(33, "Template", (RenderFragment<object>)(context => cell =>
        {
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            var katigoria = ergazomenos.KatigoriaEkpaidefsis;
            // A null category renders an empty cell; otherwise the enum's description is shown
            // through EnumHelper.GetDescription.
            cell.AddContent(0, katigoria.HasValue ? EnumHelper.GetDescription(katigoria.Value) : null);
        }));
        builder.CloseComponent();

        if (Mode == ErgazomenosListMode.EditMode && !IsExtraColumnsVisible)
            AddActionsColumn(builder, 34);
    }

    /// <summary>
    /// Wrapping each column in a region gives its inner sequences their own numbering, so every
    /// call can reuse 0 to 3 and still be diffed by its outer sequence.
    /// </summary>
    private static void AddColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", field);
        builder.AddAttribute(2, "Title", title);
        builder.AddAttribute(3, "Width", width);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Uses the same region technique as AddColumn, so it can be placed at either of two outer
    /// sequences.
    /// </summary>
    private void AddActionsColumn(RenderTreeBuilder builder, int sequence)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", "Id");
        builder.AddAttribute(2, "Title", "Ενέργειες");
        builder.AddAttribute(3, "Width", "80px");
        builder.AddAttribute(4, "Resizable", false);
        // Locked true and Resizable false fix the actions column's width and position.
        builder.AddAttribute(5, "Locked", true);
        builder.AddAttribute(6, "Template", (RenderFragment<object>)(context => cell =>
        {
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            cell.OpenElement(0, "div");
            cell.AddAttribute(1, "class", "text-center");
            cell.OpenComponent<NavLink>(2);
            cell.AddAttribute(3, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
            cell.AddAttribute(4, "href", $"/Ergazomenos/{ergazomenos.Id}");
            cell.AddAttribute(5, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(6, "<i class=\"fas fa-edit\"></i>")));
            cell.CloseComponent();
            cell.AddMarkupContent(7, " ");
            cell.OpenElement(8, "button");
            cell.AddAttribute(9, "class", "my-0 btn btn-sm btn-outline-danger");
            // Each row's lambda captures that row's employee. Setting IdToDelete through an
            // EventCallback on this component re-renders it, which makes the dialog visible.
            cell.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, _ => IdToDelete = ergazomenos.Id));
            cell.AddMarkupContent(11, "<i class=\"fas fa-trash-alt\"></i>");
            cell.CloseElement();
            cell.CloseElement();
        }));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// The title and id go into the markup text as they are. The tooltip finds its icon with an
    /// "#id" selector, so each id must be unique on the page for the tooltip to attach to the right
    /// header.
    /// </summary>
    private static RenderFragment InfoHeaderTemplate(string title, string infoElementId) => header =>
    {
        header.AddMarkupContent(0, $"<span>{title} <span class=\"ml-1\" id=\"{infoElementId}\"><i class=\"fa-solid fa-circle-info\"></i></span></span>");
        header.OpenComponent<TelerikTooltip>(1);
        header.AddAttribute(2, "TargetSelector", $"#{infoElementId}");
        header.AddAttribute(3, "ShowOn", TooltipShowEvent.Hover);
        header.AddAttribute(4, "Width", "300px");
        header.AddAttribute(5, "Position", TooltipPosition.Bottom);
        header.AddAttribute(6, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltip =>
            tooltip.AddMarkupContent(7, LatestSymvasiInfoText)));
        header.CloseComponent();
    };
}
