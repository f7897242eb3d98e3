/*
 * Shows one kind of dated record in a paged, sortable grid, either for every record or only for
 * the ErgazomenosId passed in, and lets the user add, edit or delete them. The grid's read
 * callback and the base list class call LoadSubset, which fetches one page from
 * OrometrisiHttpService. Two nullable fields drive the dialogs: a non-null TileErgasiaEdit renders
 * the edit modal, and a non-null IdToDelete shows the delete confirmation. OnCompleted clears both
 * and reloads the grid, so every add, edit, delete or modal close ends in a fresh page.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
public class TileErgasiaList : BaseList<TileErgasiaDto>
{
    /// <summary>
    /// When set, the list is limited to this id, the Ergazomenos column is hidden, and creating a
    /// record is possible.
    /// </summary>
    [Parameter]
    public int? ErgazomenosId { get; set; }

    [Inject]
    private OrometrisiHttpService _orometrisiHttpService { get; set; }

    [Inject]
    private IProsopikoAppStateService _appStateService { get; set; }

    /// <summary>
    /// Record open in the edit modal; null means no modal is rendered.
    /// </summary>
    public TileErgasiaDto TileErgasiaEdit { get; set; }
    /// <summary>
    /// Id waiting for delete confirmation; the dialog is visible only while this has a value.
    /// </summary>
    public int? IdToDelete { get; set; }

    /// <summary>
    /// Parameters are already assigned when this runs, so the filter reflects the bound id; for
    /// example, an id of 42 adds a filter on the ErgazomenosId property with the text "42".
    /// </summary>
    protected override void OnInitialized()
    {
        if (ErgazomenosId.HasValue)
        {
            InitialFilters.Add(new PropertyFilter(nameof(TileErgasiaDto.ErgazomenosId), ErgazomenosId.Value.ToString()));
        }
    }

    /// <summary>
    /// Replaces the current page with the server's answer for the paging, sorting and filter state
    /// held in SubsetRequest.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await _orometrisiHttpService.GetTileErgasiaSubset(SubsetRequest);
    }

    /// <summary>
    /// Needs ErgazomenosId to be set, because .Value throws InvalidOperationException when it is
    /// null. The new record has Id 0, which later gives the modal its new-record title.
    /// </summary>
    public void OnCreateClicked()
    {
        TileErgasiaEdit = new TileErgasiaDto() { ErgazomenosId = ErgazomenosId.Value, Apo = DateTime.Now };
    }

    /// <summary>
    /// The flag from the modal is not used; closing is handled the same way as a completed edit.
    /// </summary>
    public void OnModalClosed(bool closed)
    {
        OnCompleted();
    }

    /// <summary>
    /// IdToDelete is set by the row's delete button before the dialog can call this, so .Value has
    /// a value on the normal path.
    /// </summary>
    public async Task OnDelete()
    {
        await _orometrisiHttpService.DeleteTileErgasia(IdToDelete.Value);
        OnCompleted();
    }

    /// <summary>
    /// Clearing both fields hides the modal and the dialog on the next render, and the reload shows
    /// any change the server made.
    /// </summary>
    public void OnCompleted()
    {
        TileErgasiaEdit = null;
        IdToDelete = null;
        ReloadGridData();
    }

    /// <summary>
    /// Sequence numbers are fixed literals, so Blazor's diff can match elements across renders;
    /// they must stay constant for each position.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "card-header gradient-header text-light d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(4, "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-house-user mr-1\"></i> Δυνατότητα Ηλεκτρόνικού Χτυπήματος</h4>");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-end");
        builder.OpenElement(7, "button");
        builder.AddAttribute(8, "class", "btn btn-light btn-sm mb-0");
        builder.AddAttribute(9, "type", "button");
        builder.AddAttribute(10, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateClicked));
        builder.AddMarkupContent(11, "<i class=\"fas fa-plus mr-1\"></i> Προσθήκη");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(13, "div");
        builder.AddAttribute(14, "class", "card-body border");

        builder.OpenComponent<EgLoader>(15);
        builder.AddAttribute(16, "IsLoading", IsLoading);
        builder.CloseComponent();

        // Page size comes from the base class, so the toggle below and the grid stay in step.
        builder.OpenComponent<TelerikGrid<TileErgasiaDto>>(18);
        builder.AddAttribute(19, "Data", GridObservableData);
        builder.AddAttribute(20, "Pageable", true);
        builder.AddAttribute(21, "Sortable", true);
        builder.AddAttribute(22, "Resizable", true);
        builder.AddAttribute(23, "PageSize", SelectedPageSize);
        builder.AddAttribute(24, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(25, "GridColumns", (RenderFragment)BuildGridColumns);
        // Keeps a reference to the rendered grid in the base class's Grid property.
        builder.AddComponentReferenceCapture(71, grid => Grid = (TelerikGrid<TileErgasiaDto>)grid);
        builder.CloseComponent();

        builder.OpenComponent<EgMultiToggleButton>(73);
        builder.AddAttribute(74, "Data", AvailablePageSizes);
        builder.AddAttribute(75, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // The toggle's selection is passed to the base class's PageSizeChanged.
        builder.AddAttribute(76, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        // Because the modal is built only inside this check, IsOpen is always true when it
        // renders, and closing it means setting TileErgasiaEdit back to null.
        if (TileErgasiaEdit != null)
        {
            builder.OpenComponent<Modal>(77);
            builder.AddAttribute(78, "WindowSize", "lg");
            // The third argument is true for an unsaved record (Id 0) and false when an existing
            // row is being edited.
            builder.AddAttribute(79, "Title", UIUtils.PageHeaderTitle("Δυνατότητας Ηλ. Χτυπήματος", "", TileErgasiaEdit.Id == 0));
            builder.AddAttribute(80, "IsOpen", TileErgasiaEdit != null);
            builder.AddAttribute(81, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnModalClosed));
            // The edit form gets the same object held in TileErgasiaEdit and calls back to
            // OnCompleted when it finishes.
            builder.AddAttribute(82, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<TileErgasiaEdit>(83);
                content.AddAttribute(84, "Model", TileErgasiaEdit);
                content.AddAttribute(85, "OnCompleted", EventCallback.Factory.Create(this, OnCompleted));
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        builder.OpenComponent<ConfirmationDialog>(86);
        builder.AddAttribute(87, "OnConfirm", EventCallback.Factory.Create(this, OnDelete));
        builder.AddAttribute(88, "Visible", IdToDelete.HasValue);
        // Cancelling only clears the pending id, so no reload happens.
        builder.AddAttribute(89, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(90, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Εγγραφή Δυνατότητας Ηλ. Χτυπήματος;");
        builder.AddAttribute(91, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Called as the grid's GridColumns fragment each time the grid renders its columns.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        // The Ergazomenos column is shown only in the unfiltered list, where rows can belong to
        // different ids.
        if (!ErgazomenosId.HasValue)
        {
            columns.OpenComponent<GridColumn>(26);
            columns.AddAttribute(27, "Title", "Εργαζόμενος");
            columns.AddAttribute(28, "Field", nameof(TileErgasiaDto.ErgazomenosPerigrafi));
            columns.AddAttribute(29, "Width", "300px");
            columns.AddAttribute(30, "Template", (RenderFragment<object>)(context => cell =>
            {
                // The as operator means TileErgasiaDto is a reference type, so item is the grid's
                // own row object.
                var item = context as TileErgasiaDto;
                cell.OpenComponent<ErgazomenosNavigation>(31);
                cell.AddAttribute(32, "ErgazomenosId", (int?)item.ErgazomenosId);
                cell.AddAttribute(33, "Text", item.ErgazomenosPerigrafi ?? "");
                cell.CloseComponent();
            }));
            columns.CloseComponent();
        }

        columns.OpenComponent<GridColumn>(34);
        columns.AddAttribute(35, "Title", "Από");
        columns.AddAttribute(36, "Field", nameof(TileErgasiaDto.Apo));
        columns.AddAttribute(37, "Width", "200px");
        columns.AddAttribute(38, "Template", (RenderFragment<object>)(context => cell =>
        {
            // Shows day, month and four-digit year with slashes, separated by '/'.
            cell.AddContent(39, (context as TileErgasiaDto).Apo.ToString("dd/MM/yyyy"));
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(41);
        columns.AddAttribute(42, "Title", "Έως");
        columns.AddAttribute(43, "Field", nameof(TileErgasiaDto.Eos));
        columns.AddAttribute(44, "Width", "200px");
        columns.AddAttribute(45, "Template", (RenderFragment<object>)(context => cell =>
        {
            // A null Eos is shown as " - " rather than an empty cell.
            cell.AddContent(46, (context as TileErgasiaDto).Eos?.ToString("dd/MM/yyyy") ?? " - ");
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(48);
        columns.AddAttribute(49, "Title", "Σχόλιο");
        columns.AddAttribute(50, "Field", nameof(TileErgasiaDto.Sxolia));
        columns.CloseComponent();

        // Locked keeps the action buttons in view when the grid scrolls horizontally.
        columns.OpenComponent<GridColumn>(52);
        columns.AddAttribute(53, "Title", "Ενέργειες");
        columns.AddAttribute(54, "Width", "120px");
        columns.AddAttribute(55, "Locked", true);
        columns.AddAttribute(56, "Resizable", false);
        columns.AddAttribute(57, "Template", (RenderFragment<object>)(context => cell =>
        {
            var itm = context as TileErgasiaDto;
            cell.OpenElement(58, "div");
            cell.AddAttribute(59, "class", "d-flex align-items-center justify-content-center");

            cell.OpenElement(60, "button");
            cell.AddAttribute(61, "class", "btn btn-outline-info btn-sm mr-1");
            cell.AddAttribute(62, "typeof", "button");
            // This assigns the row object itself, not a copy, so the modal edits the instance the
            // grid is showing until the reload in OnCompleted.
            cell.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { TileErgasiaEdit = itm; }));
            cell.AddMarkupContent(64, "<i class=\"far fa-edit\"></i>");
            cell.CloseElement();

            cell.OpenElement(66, "button");
            cell.AddAttribute(67, "class", "btn btn-outline-danger btn-sm");
            cell.AddAttribute(68, "typeof", "button");
            // This only records the id, which makes the confirmation dialog visible; the delete
            // runs in OnDelete once the user confirms.
            cell.AddAttribute(69, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IdToDelete = itm.Id; }));
            cell.AddMarkupContent(70, "<i class=\"fas fa-trash-alt\"></i>");
            cell.CloseElement();

            cell.CloseElement();
        }));
        columns.CloseComponent();
    }
}
