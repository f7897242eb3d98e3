/*
 * Shows a paged grid of employees (ErgazomenosDto) that is fetched through ErgazomenosHttpService,
 * with filter controls above it and a delete confirmation dialog below it. On initialization it
 * takes the SubsetRequest from the parameter, or from the state stored under the list key. It then
 * reads the organogramma filter values out of that request and sets the initial filters, sorts and
 * required filters. The render tree is built by hand. The filter component forwards changes to the
 * captured table reference, and the table calls OnLoadSubset to fetch rows. A row's delete button
 * sets IdToDelete, which opens the dialog; confirming deletes the employee and reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;

[Authorize]
[Layout(typeof(Shared.MainLayout))]
[Route("/o/Ergazomenoi/")]
public class ErgazomenosList : ComponentBase
{
    /// <summary>
    /// Must be supplied by an ancestor, because OnInitialized calls GetState on it without a null
    /// check.
    /// </summary>
    [CascadingParameter] public AppFiltersStateStore AppFiltersStateStore { get; set; }
    /// <summary>
    /// When no request is passed in, OnInitialized fills this from the stored state, so the rest of
    /// the component can treat it as set.
    /// </summary>
    [Parameter] public SubsetRequest SubsetRequest { get; set; }
    public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();
    [Parameter] public List<int> SelectedErgazomenoiIds { get; set; } = new();

    public IEnumerable<ErgazomenosDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosDto>();

    [Inject] public ErgazomenosHttpService ErgazomenosHttpService { get; set; }
    /// <summary>
    /// Also drives the dialog: a value makes the confirmation dialog visible on the next render,
    /// and null hides it.
    /// </summary>
    public int? IdToDelete { get; set; }

    public List<PropertyFilter> InitialFilters { get; set; }
    public List<PropertySort> InitialSorts { get; set; }
    public List<string> RequiredFilters { get; set; } = new();

    /// <summary>
    /// Filled by the reference capture in RenderDataTable, so it is null until the table has
    /// rendered once.
    /// </summary>
    public EgDataTable<ErgazomenosDto> DataTable { get; set; }

    public Subset<ErgazomenosDto> Subset { get; set; }

    protected override void OnInitialized()
    {
        // The key matches the ListUniqueId given to the table, so both read the same stored state.
        var appFiltersState = AppFiltersStateStore.GetState("ErgazomenosOrganogrammaList");
        // Only used when the caller gave no request; the stored request is passed through Clone()
        // rather than used directly.
        SubsetRequest ??= appFiltersState.SubsetRequest.Clone();

        // Each property is read by its filter name from the same request, so the filter component
        // starts with the values the grid will load.
        OrganogrammaFilters = new()
        {
            OrganogrammaIds = FilterHelper.GetFilterList<int>(SubsetRequest, "organogrammaIds", true),
            MonadesIds = FilterHelper.GetFilterList<int>(SubsetRequest, "monadesIds", true),
            MeYpagomenesMonades = FilterHelper.GetFilterSingle<bool>(SubsetRequest, "meYpagomenesMonades", true),
            ErgazomenoiIds = FilterHelper.GetFilterList<int>(SubsetRequest, "ergazomenoiIds", true),
            Onoma = FilterHelper.GetFilterSingle<string>(SubsetRequest, "onoma", true),
            Eponimo = FilterHelper.GetFilterSingle<string>(SubsetRequest, "eponimo", true),
        };

        // The existing list is kept if already set, and the KatastasiErgazomenou filter with the
        // string "1" is appended to it; OnInitialized runs once per instance, so it is appended
        // once.
        InitialFilters ??= new List<PropertyFilter>();
        InitialFilters.AddRange(new List<PropertyFilter>()
                                    {
                                        new PropertyFilter("KatastasiErgazomenou", 1.ToString())
                                    });

        // Rows are ordered by surname first, then by first name.
        InitialSorts = new()
        {
            new PropertySort(nameof(ErgazomenosDto.Eponimo), false),
            new PropertySort(nameof(ErgazomenosDto.Onoma), false),
        };

        // A null id list counts as empty. With OrganogrammaIds null or [] nothing is added; with
        // [5] the "meYpagomenesMonades" filter becomes required.
        if (OrganogrammaFilters.OrganogrammaIds?.Any() ?? false)
            RequiredFilters.Add("meYpagomenesMonades");
    }

    /// <summary>
    /// Invoked by the table through the OnLoadSubset callback, with the request the table and
    /// filters share.
    /// </summary>
    public async Task OnLoadSubset()
    {
        Subset = await ErgazomenosHttpService.GetSubsetErgazomenos(SubsetRequest);
        // The table reads Subset as soon as this returns; an answer that came at once, inside a
        // render, would reach it only on a later render, so it is handed to the table here.
        if (DataTable != null) DataTable.Subset = Subset;
    }

    private async Task DeleteErgazomeno()
    {
        // Does nothing when no row was chosen, for example if confirm fires after a cancel.
        if (IdToDelete.HasValue)
        {
            await ErgazomenosHttpService.Delete((int)IdToDelete);
            // Clearing the id hides the dialog when the component re-renders after this callback.
            IdToDelete = null;
            // Reloads the rows so the deleted employee disappears; the table reference exists
            // because the delete button lives inside it.
            DataTable.ReloadGridData();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Λίστα Εργαζομένων")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "section");
        // Filters need the request to bind to, so they are skipped when it is null; the card and
        // table still render.
        if (SubsetRequest != null)
            RenderFilters(builder);
        RenderCard(builder);
        builder.CloseElement();

        // Uses a sequence after the table's 85 and 88 so numbers keep rising through the tree.
        builder.AddMarkupContent(89, "\r\n\r\n");
        RenderDeleteDialog(builder);
    }

    private void RenderFilters(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ErgazomenosFilters>(5);
        builder.AddAttribute(6, "SubsetRequest", SubsetRequest);
        builder.AddAttribute(7, "SelectedOrganogrammaFilters", OrganogrammaFilters);
        // Filter changes are not applied here; they go straight to the table, which handles
        // reloading.
        builder.AddAttribute(8, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, async filter => await DataTable?.OnFilterChanged(filter)));
        builder.AddAttribute(9, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, async filters => await DataTable?.OnFiltersChanged(filters)));
        builder.CloseComponent();
    }

    private void RenderCard(RenderTreeBuilder builder)
    {
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "card");

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(14, "<h4 class=\"card-title\"><i class=\"fas fa-users mr-1\"></i> Εργαζόμενοι\r\n            </h4>\r\n            ");
        builder.OpenComponent<NavLink>(15);
        builder.AddAttribute(16, "class", "btn btn-outline-light btn-sm my-auto");
        builder.AddAttribute(17, "href", "/Ergazomenos/Create");
        builder.AddAttribute(18, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(19, "<i class=\"fas fa-plus mr-1\"></i> Δημιουργία\r\n            ")));
        builder.CloseComponent();
        builder.CloseElement();

        builder.AddMarkupContent(20, "\r\n\r\n        ");
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "card-body");
        RenderDataTable(builder);
        builder.CloseElement();

        builder.CloseElement();
    }

    private void RenderDataTable(RenderTreeBuilder builder)
    {
        builder.OpenComponent<EgDataTable<ErgazomenosDto>>(23);
        builder.AddAttribute(24, "Pageable", true);
        builder.AddAttribute(25, "SubsetRequest", SubsetRequest);
        builder.AddAttribute(26, "InitialFilters", InitialFilters);
        builder.AddAttribute(27, "InitialSorts", InitialSorts);
        builder.AddAttribute(28, "RequiredFilters", RequiredFilters);
        // The table pulls data by calling back into OnLoadSubset instead of receiving rows up
        // front.
        builder.AddAttribute(29, "OnLoadSubset", EventCallback.Factory.Create(this, OnLoadSubset));
        builder.AddAttribute(30, "GetDataFromBackend", true);
        // The last loaded Subset is also passed as a parameter on each render, alongside the
        // direct assignment in OnLoadSubset.
        builder.AddAttribute(31, "Subset", Subset);
        builder.AddAttribute(32, "ListUniqueId", "ErgazomenosOrganogrammaList");
        builder.AddAttribute(33, "InitialTryGetStoredFiltersState", false);
        builder.AddAttribute(34, "ExcelExportEnabled", false);
        builder.AddAttribute(35, "GridColumnsFragment", (RenderFragment)RenderGridColumns);
        builder.AddAttribute(85, "LabelsFragment", (RenderFragment)RenderLabels);
        // Stores the rendered table instance so callbacks and DeleteErgazomeno can call its
        // methods.
        builder.AddComponentReferenceCapture(88, value => DataTable = (EgDataTable<ErgazomenosDto>)value);
        builder.CloseComponent();
    }

    private void RenderGridColumns(RenderTreeBuilder columns)
    {
        // Each column takes four sequence numbers starting at the given one, so calls are spaced
        // by five with the markup in the gap: 36 uses 36 to 39, markup takes 40, the next column
        // starts at 41.
        AddGridColumn(columns, 36, "Onoma", "Όνομα", "150px");
        columns.AddMarkupContent(40, "\r\n                    ");
        AddGridColumn(columns, 41, "Eponimo", "Επώνυμο", "150px");
        columns.AddMarkupContent(45, "\r\n                    ");
        AddGridColumn(columns, 46, "OnomaPatros", "Όνομα Πατέρα", "150px");
        columns.AddMarkupContent(50, "\r\n                    ");
        AddGridColumn(columns, 51, "OnomaMitros", "Όνομα Μητέρας", "150px");
        columns.AddMarkupContent(55, "\r\n                    ");
        AddGridColumn(columns, 56, "Afm", "Α.Φ.Μ.", "100px");
        columns.AddMarkupContent(60, "\r\n                    ");
        AddGridColumn(columns, 61, "Amka", "Α.Μ.Κ.Α", "120px");
        columns.AddMarkupContent(65, "\r\n                    ");

        // The actions column is built inline because it needs Resizable, Locked and a per-row
        // Template that the helper does not set.
        columns.OpenComponent<GridColumn>(66);
        columns.AddAttribute(67, "Field", "Id");
        columns.AddAttribute(68, "Title", "Ενέργειες");
        columns.AddAttribute(69, "Width", "80px");
        columns.AddAttribute(70, "Resizable", false);
        columns.AddAttribute(71, "Locked", true);
        columns.AddAttribute(72, "Template", (RenderFragment<object>)RenderActions);
        columns.CloseComponent();
    }

    private static void AddGridColumn(RenderTreeBuilder columns, int sequence, string field, string title, string width)
    {
        columns.OpenComponent<GridColumn>(sequence);
        columns.AddAttribute(sequence + 1, "Field", field);
        columns.AddAttribute(sequence + 2, "Title", title);
        columns.AddAttribute(sequence + 3, "Width", width);
        columns.CloseComponent();
    }

    /// <summary>
    /// The grid passes each row as object, so it is cast back to ErgazomenosDto to read its Id for
    /// both buttons.
    /// </summary>
    private RenderFragment RenderActions(object context) => actions =>
    {
        var itm = context as ErgazomenosDto;

        actions.OpenElement(73, "div");
        actions.AddAttribute(74, "class", "text-center");

        actions.OpenComponent<NavLink>(75);
        actions.AddAttribute(76, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
        actions.AddAttribute(77, "href", $"/Ergazomenos/{itm.Id}");
        actions.AddAttribute(78, "ChildContent", (RenderFragment)(icon => icon.AddMarkupContent(79, "<i class=\"fas fa-edit\"></i>")));
        actions.CloseComponent();

        actions.AddMarkupContent(80, "\r\n                                ");
        actions.OpenElement(81, "button");
        actions.AddAttribute(82, "class", "my-0 btn btn-sm btn-outline-danger");
        // The click only records the id; the EventCallback re-renders the component, and that
        // opens the dialog.
        actions.AddAttribute(83, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => { IdToDelete = itm.Id; }));
        actions.AddMarkupContent(84, "<i class=\"fas fa-trash-alt\"></i>");
        actions.CloseElement();

        actions.CloseElement();
    };

    /// <summary>
    /// Fixed legend markup for the active and inactive icons, rendered by the table through
    /// LabelsFragment.
    /// </summary>
    private static void RenderLabels(RenderTreeBuilder labels)
    {
        labels.AddMarkupContent(86, "<span class=\"badge badge-light mr-1\"><i class=\"far fa-check-circle text-success fa-lg\"></i>\r\n                        <strong>Ενεργός</strong></span>\r\n                    ");
        labels.AddMarkupContent(87, "<span class=\"badge badge-light\"><i class=\"far fa-times-circle text-danger fa-lg\"></i>\r\n                        <strong>Ανενεργός</strong></span>");
    }

    private void RenderDeleteDialog(RenderTreeBuilder builder)
    {
        builder.OpenComponent<ConfirmationDialog>(90);
        builder.AddAttribute(91, "OnConfirm", EventCallback.Factory.Create(this, DeleteErgazomeno));
        // Visibility is recomputed from IdToDelete on every render rather than stored separately.
        builder.AddAttribute(92, "Visible", IdToDelete.HasValue);
        // Cancelling clears the chosen id, which closes the dialog without calling the service.
        builder.AddAttribute(93, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(94, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον εργαζόμενο;");
        builder.AddAttribute(95, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }
}
