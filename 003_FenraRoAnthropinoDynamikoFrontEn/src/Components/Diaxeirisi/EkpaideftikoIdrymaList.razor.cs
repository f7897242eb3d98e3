/*
 * Shows educational institutions in a Telerik grid that supports inline create, edit and delete,
 * with filters for description and country above it. The country list is fetched once when the
 * page initializes. The description filter, the grid's country cell and the country editor all
 * read that list. The grid gets its rows through the inherited ReadItems handler, and LoadSubset
 * fills Subset for the current SubsetRequest. Each create, update or delete awaits the HTTP call,
 * clears the institution pairs cached in PairsHttpService, and then reloads the grid.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

/// <summary>
/// Serves the page at its route, picks the layout through LayoutChooser, and requires an authorized
/// user.
/// </summary>
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/EkpaideftikoIdryma")]
[Authorize]
public class EkpaideftikoIdrymaList : BaseList<EkpaideftikoIdrymaDto>
{
    /// <summary>
    /// Sends create, update, delete and subset requests for institutions; dependency injection sets
    /// it before any lifecycle method runs.
    /// </summary>
    [Inject]
    public EkpaideftikoIdrymaHttpService EkpaideftikoIdrymaHttpService { get; set; } = null!;

    /// <summary>
    /// Supplies the country pairs and holds the cached institution pairs that every mutation
    /// handler clears.
    /// </summary>
    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;



    /// <summary>
    /// Each pair holds a country id as Key and a display name as Value; the list stays null until
    /// OnInitializedAsync finishes.
    /// </summary>
    public List<Pair<int, string>> Chores { get; set; } = null!;

    /// <summary>
    /// Blazor renders once before this await completes and again after it, so the first render sees
    /// Chores as null.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        Chores = await PairsHttpService.GetChores();
    }

    /// <summary>
    /// Replaces Subset with the server's answer for the paging, sorting and filters currently held
    /// in SubsetRequest.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await EkpaideftikoIdrymaHttpService.GetFullSubset(SubsetRequest);
    }

    /// <summary>
    /// In inline mode args.Item is the edited row, and the cast assumes it is an
    /// EkpaideftikoIdrymaDto; if Update throws, the cache is not cleared and the grid is not
    /// reloaded.
    /// </summary>
    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        var item = (EkpaideftikoIdrymaDto)args.Item;

        await EkpaideftikoIdrymaHttpService.Update(item);
        // Clearing the cache after the awaited call lets later reads of institution pairs fetch
        // the changed data.
        PairsHttpService.ClearCachedEkpaideftikaIdrymata();
        ReloadGridData();
    }

    /// <summary>
    /// Deletes by Id only, then follows the same clear-then-reload order as the update handler.
    /// </summary>
    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var item = (EkpaideftikoIdrymaDto)args.Item;

        await EkpaideftikoIdrymaHttpService.Delete(item.Id);
        PairsHttpService.ClearCachedEkpaideftikaIdrymata();
        ReloadGridData();
    }

    /// <summary>
    /// Runs when a row added through the toolbar's Add button is saved.
    /// </summary>
    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var item = (EkpaideftikoIdrymaDto)args.Item;

        await EkpaideftikoIdrymaHttpService.Create(item);
        PairsHttpService.ClearCachedEkpaideftikaIdrymata();
        ReloadGridData();
    }

    /// <summary>
    /// Hand-written render tree; sequence numbers are literals that must stay stable and unique so
    /// the renderer's diffing matches frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
        {
            title.AddMarkupContent(2, "Εκπαιδευτικά Ιδρύματα");
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        builder.OpenElement(4, "section");

        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n\r\n        ");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "form-group d-flex flex-wrap");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "m-1");
        builder.AddMarkupContent(12, "<h6 class=\"mt-1\">Περιγραφή</h6>\r\n                ");
        builder.OpenElement(13, "input");
        builder.AddAttribute(14, "class", "form-control mt-1");
        // The onchange event fires when the input loses focus or Enter is pressed, not on each
        // keystroke; an empty value passes a null string to the filter.
        builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(16, "\r\n            ");

        builder.OpenElement(17, "div");
        builder.AddAttribute(18, "class", "m-1");
        builder.AddMarkupContent(19, "<h6 class=\"mt-1\">Χώρα</h6>\r\n                ");
        // This filter box has no bound Value, so it keeps its own selection while only the filter
        // is sent on.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(20);
        builder.AddAttribute(21, "Class", "w-100");
        builder.AddAttribute(22, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(23, "Data", Chores);
        builder.AddAttribute(24, "ValueField", "Key");
        builder.AddAttribute(25, "TextField", "Value");
        // Clearing the box passes a null int?, and the filter receives that value's ToString
        // result rather than a number.
        builder.AddAttribute(26, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter("ChoraId", x.ToString()))));
        builder.AddAttribute(27, "Placeholder", "Επιλογή...");
        builder.AddAttribute(28, "Filterable", true);
        builder.AddAttribute(29, "ClearButton", true);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(30, "\r\n\r\n    ");

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "card");
        builder.AddMarkupContent(33, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-university mr-1\"></i>Εκπαιδευτικά Ιδρύματα</h4></div>\r\n        ");
        builder.OpenElement(34, "div");
        builder.AddAttribute(35, "class", "card-body");

        // Shows the page's own loader while the inherited IsLoading flag is set; the grid's
        // built-in loader is turned off below.
        builder.OpenComponent<EgLoader>(36);
        builder.AddAttribute(37, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(38, "\r\n\r\n            ");

        builder.OpenComponent<TelerikGrid<EkpaideftikoIdrymaDto>>(39);
        builder.AddAttribute(40, "EnableLoaderContainer", false);
        builder.AddAttribute(41, "Pageable", true);
        builder.AddAttribute(42, "Sortable", true);
        builder.AddAttribute(43, "Resizable", true);
        // The grid starts at SelectedPageSize, and the toggle further down changes it through
        // PageSizeChanged.
        builder.AddAttribute(44, "PageSize", SelectedPageSize);
        // Supplying OnRead makes the grid request each page of data from ReadItems instead of
        // holding the whole data set.
        builder.AddAttribute(45, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(46, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(47, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
        builder.AddAttribute(48, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
        builder.AddAttribute(49, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
        builder.AddAttribute(50, "GridColumns", (RenderFragment)BuildGridColumns);
        // Numbering jumps from 50 to 101 because BuildGridColumns uses 51 to 100.
        builder.AddAttribute(101, "GridToolBarTemplate", (RenderFragment)(toolbar =>
        {
            // The Add command opens a new row in inline edit, and saving it raises OnCreate.
            toolbar.OpenComponent<GridCommandButton>(102);
            toolbar.AddAttribute(103, "Command", "Add");
            toolbar.AddAttribute(104, "Icon", FontIcon.Plus);
            toolbar.AddAttribute(105, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(106, "Δημιουργία");
            }));
            toolbar.CloseComponent();
        }));
        // Stores the rendered grid in the inherited Grid property on every render.
        builder.AddComponentReferenceCapture(107, value => Grid = (TelerikGrid<EkpaideftikoIdrymaDto>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(108, "\r\n\r\n            ");

        builder.OpenComponent<EgMultiToggleButton>(109);
        builder.AddAttribute(110, "Data", AvailablePageSizes);
        builder.AddAttribute(111, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(112, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
            async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders the grid's columns; the 51 to 100 numbering continues the sequence begun in
    /// BuildRenderTree.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(51);
        columns.AddAttribute(52, "Title", "Περιγραφή");
        columns.AddAttribute(53, "Field", "Perigrafi");
        columns.CloseComponent();
        columns.AddMarkupContent(54, "\r\n                    ");

        columns.OpenComponent<GridColumn>(55);
        columns.AddAttribute(56, "Title", "Συντομογραφία");
        columns.AddAttribute(57, "Field", "Syntomografia");
        columns.CloseComponent();
        columns.AddMarkupContent(58, "\r\n                    ");

        columns.OpenComponent<GridColumn>(59);
        columns.AddAttribute(60, "Title", "Χώρα");
        columns.AddAttribute(61, "Field", "ChoraId");
        // Finds the country name by scanning Chores for a matching Key; the cell is empty when
        // Chores is null or the id is not found.
        columns.AddAttribute(62, "Template", (RenderFragment<object>)(context => cell =>
        {
            cell.AddContent(63, Chores?.Where(x => x.Key == (context as EkpaideftikoIdrymaDto).ChoraId).FirstOrDefault()?.Value);
        }));
        columns.AddAttribute(64, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as EkpaideftikoIdrymaDto;

            // Uses a non-nullable int value and no clear button, so an edited row always keeps
            // some country id.
            editor.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(65);
            editor.AddAttribute(66, "Class", "w-100");
            editor.AddAttribute(67, "FilterOperator", StringFilterOperator.Contains);
            editor.AddAttribute(68, "Filterable", true);
            editor.AddAttribute(69, "Data", Chores);
            editor.AddAttribute(70, "ValueField", "Key");
            editor.AddAttribute(71, "TextField", "Value");
            editor.AddAttribute(72, "ClearButton", false);
            editor.AddAttribute(73, "Value", item.ChoraId);
            // Writes the selection straight into the row being edited, which the update or create
            // handler then sends.
            editor.AddAttribute(74, "ValueChanged", EventCallback.Factory.Create<int>(this, value => item.ChoraId = value));
            // Ties the editor to the ChoraId property so validation in the edit form can find the
            // field.
            editor.AddAttribute(75, "ValueExpression", (Expression<Func<int>>)(() => item.ChoraId));
            editor.CloseComponent();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(76, "\r\n                    ");

        // Save and Cancel carry ShowInEdit and appear only on the row being edited; Edit and
        // Delete appear on rows not in edit.
        columns.OpenComponent<GridCommandColumn>(77);
        columns.AddAttribute(78, "Width", "100px");
        columns.AddAttribute(79, "ChildContent", (RenderFragment<object>)(context => commands =>
        {
            commands.OpenComponent<GridCommandButton>(80);
            // For a new row Save raises OnCreate, and for an existing row it raises OnUpdate.
            commands.AddAttribute(81, "Command", "Save");
            commands.AddAttribute(82, "Icon", FontIcon.Save);
            commands.AddAttribute(83, "ShowInEdit", true);
            commands.AddAttribute(84, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(85, "Ενημέρωση");
            }));
            commands.CloseComponent();
            commands.AddMarkupContent(86, "\r\n                        ");

            commands.OpenComponent<GridCommandButton>(87);
            commands.AddAttribute(88, "Command", "Edit");
            commands.AddAttribute(89, "Icon", FontIcon.Pencil);
            commands.CloseComponent();
            commands.AddMarkupContent(90, "\r\n                        ");

            commands.OpenComponent<GridCommandButton>(91);
            commands.AddAttribute(92, "Command", "Delete");
            commands.AddAttribute(93, "Icon", FontIcon.Trash);
            commands.CloseComponent();
            commands.AddMarkupContent(94, "\r\n                        ");

            commands.OpenComponent<GridCommandButton>(95);
            commands.AddAttribute(96, "Command", "Cancel");
            commands.AddAttribute(97, "Icon", FontIcon.Cancel);
            commands.AddAttribute(98, "ShowInEdit", true);
            commands.AddAttribute(99, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(100, "Ακύρωση");
            }));
            commands.CloseComponent();
        }));
        columns.CloseComponent();
    }
}
