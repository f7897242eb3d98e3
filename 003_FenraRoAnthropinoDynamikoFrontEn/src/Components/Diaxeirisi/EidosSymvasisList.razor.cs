/*
 * Code-built Razor page that lists contract types in a Telerik grid, with a free-text and a
 * work-relation filter above it and a confirmation dialog for deletes. Filter edits go to the base
 * list's OnFilterChanged, and the grid pulls its rows through the base ReadItems handler, which
 * relies on the LoadSubset override here. A row's delete button only stores its Id in IdToDelete;
 * the dialog's visibility follows that field, and confirming runs DeleteRow, which deletes, clears
 * the pair caches and reloads the grid.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

/// <summary>
/// Access needs an authenticated user, and the layout is chosen by LayoutChooser rather than fixed
/// here.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/EidosSymvasis")]
public class EidosSymvasisList : BaseList<EidosSymvasisListDto>
{
    [Inject] public EidosSymvasisHttpService EidosSymvasisHttpService { get; set; } = null!;
    [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;

    /// <summary>
    /// Maps each SchesiErgasias member to its description; one map feeds the filter combo box, the
    /// cell text and the cell editor.
    /// </summary>
    public Dictionary<SchesiErgasias, string>? ScheseisErgasias { get; set; }

    /// <summary>
    /// Set to null and followed by a grid reload when an edit modal closes.
    /// </summary>
    public int? EditModelId { get; set; }
    /// <summary>
    /// Doubles as the dialog switch: any non-null value makes the ConfirmationDialog visible on the
    /// next render.
    /// </summary>
    public int? IdToDelete { get; set; }

    public EidosSymvasisList()
    {
        // Filled in the constructor from the enum alone, so it needs no injected service and is
        // ready before the first render.
        ScheseisErgasias = EnumHelper.GetDescriptionsEnum<SchesiErgasias>();
    }

    public override async Task LoadSubset()
    {
        // Asks the server's "GetListSubset" action for the page described by the base
        // SubsetRequest and stores the reply in Subset for the grid.
        Subset = await EidosSymvasisHttpService.GetSubset<EidosSymvasisListDto>(SubsetRequest, "GetListSubset");
    }

    public void OnEditModalClose()
    {
        // Cleared before the reload so the grid is refreshed with no edit target still set.
        EditModelId = null;
        ReloadGridData();
    } 
    
    public async Task DeleteRow()
    {
        // With no Id stored, no delete request is sent, but the caches are still cleared and the
        // grid still reloads.
        if (IdToDelete != null)
        {
            await EidosSymvasisHttpService.Delete(IdToDelete.Value);
        }

        // Both cached collections in PairsHttpService are dropped after a delete, so they are not
        // kept as they stood before it.
        PairsHttpService.ClearCachedEidiSymvasis();
        PairsHttpService.ClearCachedEidiSymvasisBase();

        // Resetting the Id hides the dialog, since its Visible value is IdToDelete.HasValue.
        IdToDelete = null;
        ReloadGridData();
    }

    /// <summary>
    /// Sequence numbers are fixed literals per call site so the renderer can match frames between
    /// renders; numbers 55 to 99 are used inside BuildGridColumns, which is why this method jumps
    /// from 54 to 100.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Είδη Σύμβασης")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");

        builder.OpenElement(4, "section");

        // Filters card
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n\r\n        ");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "card-body row");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "form-group col-6");
        builder.AddMarkupContent(12, "<label>Περιγραφή</label>\r\n                ");
        builder.OpenElement(13, "input");
        builder.AddAttribute(14, "class", "form-control");
        // The change event fires when the value is committed, not on every keystroke; the text
        // goes to OnFilterChanged under the "Perigrafi" property name.
        builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n            ");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "form-group col-6");
        builder.AddMarkupContent(19, "<label>Σχέση Εργασίας</label>\r\n                ");
        // The combo's value type is int? even though its keys are SchesiErgasias, so selection
        // arrives as a number.
        builder.OpenComponent<TelerikComboBox<KeyValuePair<SchesiErgasias, string>, int?>>(20);
        builder.AddAttribute(21, "Class", "w-100");
        builder.AddAttribute(22, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(23, "Data", ScheseisErgasias);
        builder.AddAttribute(24, "ValueField", "Key");
        builder.AddAttribute(25, "TextField", "Value");
        // The selected number is sent as text; an enum member whose value is 2 becomes the filter
        // value "2" for "SchesiErgasias".
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter("SchesiErgasias", x.ToString()))));
        builder.AddAttribute(27, "Placeholder", "Επιλογή...");
        builder.AddAttribute(28, "Filterable", true);
        builder.AddAttribute(29, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(30, "\r\n\r\n    ");

        // List card
        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "card");
        builder.OpenElement(33, "div");
        builder.AddAttribute(34, "class", "card-header gradient-header py-1 d-flex flex-row");
        builder.AddMarkupContent(35, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-file-signature mr-1\"></i>Είδη Σύμβασης</h4>\r\n            ");
        builder.OpenComponent<NavLink>(36);
        builder.AddAttribute(37, "class", "btn btn-outline-light btn-sm my-auto");
        // Creation uses the same edit route as the row links, with Id 0.
        builder.AddAttribute(38, "href", "/diaxeirisi/EidosSymvasis/0");
        builder.AddAttribute(39, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(40, "\r\n                Δημιουργία\r\n            ")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.AddMarkupContent(41, "\r\n        ");

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "card-body");
        builder.OpenComponent<EgLoader>(44);
        builder.AddAttribute(45, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(46, "\r\n\r\n            ");

        builder.OpenComponent<TelerikGrid<EidosSymvasisListDto>>(47);
        // The grid's own loader is turned off; EgLoader above shows the loading state from
        // IsLoading instead.
        builder.AddAttribute(48, "EnableLoaderContainer", false);
        builder.AddAttribute(49, "Pageable", true);
        builder.AddAttribute(50, "Sortable", true);
        builder.AddAttribute(51, "Resizable", true);
        builder.AddAttribute(52, "PageSize", SelectedPageSize);
        // Rows are not bound through Data; the grid calls the base ReadItems for each read, which
        // is how paging, sorting and filters reach the server.
        builder.AddAttribute(53, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(54, "GridColumns", (RenderFragment)BuildGridColumns);
        // Stores the rendered grid in the base Grid property on each render.
        builder.AddComponentReferenceCapture(100, value => Grid = (TelerikGrid<EidosSymvasisListDto>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(101, "\r\n\r\n            ");

        builder.OpenComponent<EgMultiToggleButton>(102);
        builder.AddAttribute(103, "Data", AvailablePageSizes);
        builder.AddAttribute(104, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // The chosen page size goes to the base PageSizeChanged; the grid's PageSize follows
        // SelectedPageSize.
        builder.AddAttribute(105, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
            async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(106, "\r\n\r\n");

        builder.OpenComponent<ConfirmationDialog>(107);
        // Confirming runs DeleteRow; the "this" receiver makes the page re-render after the
        // callback.
        builder.AddAttribute(108, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
        builder.AddAttribute(109, "Visible", IdToDelete.HasValue);
        // Cancelling clears the stored Id, which hides the dialog without deleting anything.
        builder.AddAttribute(110, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(111, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Είδος Σύμβασης;");
        builder.AddAttribute(112, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(55);
        columns.AddAttribute(56, "Title", "Περιγραφή");
        columns.AddAttribute(57, "Field", "Perigrafi");
        columns.AddAttribute(58, "Width", "200px");
        columns.CloseComponent();
        columns.AddMarkupContent(59, "\r\n                    ");

        columns.OpenComponent<GridColumn>(60);
        columns.AddAttribute(61, "Title", "Σχέση Εργασίας");
        columns.AddAttribute(62, "Field", "SchesiErgasias");
        columns.AddAttribute(63, "Width", "200px");
        // Shows the description instead of the raw enum: FirstOrDefault on the map finds the
        // matching key, and a value missing from the map gives a default pair whose Value is null,
        // so the cell stays empty.
        columns.AddAttribute(64, "Template", (RenderFragment<object>)(context => cell =>
        {
            // With no map, the cell renders no content.
            if (ScheseisErgasias != null)
            {
                var dto = (EidosSymvasisListDto)context;
                cell.AddContent(65, ScheseisErgasias.FirstOrDefault(x => x.Key == dto.SchesiErgasias).Value);
            }
        }));
        // Editor for the column, bound two-way to the row's SchesiErgasias.
        columns.AddAttribute(66, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            // The null-forgiving use below assumes the grid always passes an EidosSymvasisListDto
            // as context.
            var item = context as EidosSymvasisListDto;
            editor.OpenComponent<TelerikComboBox<KeyValuePair<SchesiErgasias, string>, SchesiErgasias>>(67);
            editor.AddAttribute(68, "Class", "w-100");
            editor.AddAttribute(69, "FilterOperator", StringFilterOperator.Contains);
            editor.AddAttribute(70, "Filterable", true);
            editor.AddAttribute(71, "Data", ScheseisErgasias);
            editor.AddAttribute(72, "ValueField", "Key");
            editor.AddAttribute(73, "TextField", "Value");
            // No clear button, because the value type is the non-nullable SchesiErgasias and has
            // no empty state.
            editor.AddAttribute(74, "ClearButton", false);
            editor.AddAttribute(75, "Value", item!.SchesiErgasias);
            editor.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<SchesiErgasias>(this,
                (SchesiErgasias value) => { item.SchesiErgasias = value; }));
            // ValueExpression tells the combo box which field it edits, so form validation can
            // link messages to item.SchesiErgasias.
            editor.AddAttribute(77, "ValueExpression", (Expression<Func<SchesiErgasias>>)(() => item.SchesiErgasias));
            editor.CloseComponent();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(78, "\r\n                    ");

        columns.OpenComponent<GridColumn>(79);
        columns.AddAttribute(80, "Title", "Ημέρες Εργασίας");
        columns.AddAttribute(81, "Field", "ImeresErgasias");
        columns.AddAttribute(82, "Width", "200px");
        columns.CloseComponent();
        columns.AddMarkupContent(83, "\r\n                    ");

        columns.OpenComponent<GridColumn>(84);
        columns.AddAttribute(85, "Title", "");
        columns.AddAttribute(86, "Field", "Id");
        columns.AddAttribute(87, "Width", "100px");
        // Locked keeps the action column in place while the other columns scroll horizontally.
        columns.AddAttribute(88, "Locked", true);
        columns.AddAttribute(89, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as EidosSymvasisListDto;
            cell.OpenComponent<NavLink>(90);
            cell.AddAttribute(91, "class", "my-0 btn btn-sm btn-outline-info");
            // Each row links to the edit route with its own Id.
            cell.AddAttribute(92, "href", $"/diaxeirisi/EidosSymvasis/{item!.Id}");
            cell.AddAttribute(93, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(94, "<i class=\"fas fa-edit\"></i>")));
            cell.CloseComponent();
            cell.AddMarkupContent(95, "\r\n                            ");
            cell.OpenElement(96, "button");
            cell.AddAttribute(97, "class", "my-0 btn btn-sm btn-outline-danger");
            cell.AddAttribute(98, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                (MouseEventArgs _) => { IdToDelete = item.Id; }));
            cell.AddMarkupContent(99, "<i class=\"fas fa-trash-alt\"></i>");
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }

}
