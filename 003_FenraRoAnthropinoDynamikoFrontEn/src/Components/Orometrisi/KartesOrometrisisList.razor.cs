/*
 * Shows one employee's ErgazomenosKartaOrometrisisDto records in an editable Telerik grid, and
 * sends each create, in-cell update and delete to OrometrisiHttpService. OnInitializedAsync adds a
 * filter on ErgazomenosId to the inherited InitialFilters and loads the Termatika pairs. The
 * grid's OnRead goes to the inherited ReadItems, and LoadSubset fills the inherited Subset from
 * SubsetRequest. Each edit handler waits for its service call and then calls ReloadGridData.
 * Termatika supplies both the terminal names shown in the list and the options in the multi-select
 * editor.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi;

/// <summary>
/// Authorize means ASP.NET Core checks authorization before the component runs, and LayoutChooser
/// is given as its layout.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
public class KartesOrometrisisList : BaseList<ErgazomenosKartaOrometrisisDto>
{
    /// <summary>
    /// Read in OnInitializedAsync to build the filter and read again in OnCreateItem, where it is
    /// stamped onto each new row; OnInitializedAsync runs once, so a later value does not change
    /// the filter.
    /// </summary>
    [Parameter]
    public int ErgazomenosId { get; set; }

    [Inject]
    public OrometrisiHttpService OrometrisiHttpService { get; set; }

    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    /// <summary>
    /// Key/value pairs used both to turn TermatikaIds into names and as the data of the MultiSelect
    /// editor.
    /// </summary>
    public List<Pair<int, string>> Termatika { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The filter value is the id as a string, e.g. ErgazomenosId 42 gives ("ErgazomenosId",
        // "42"); it is added before the await so it is in place if the component renders while
        // GetTermatika is still pending.
        InitialFilters.Add(new PropertyFilter(nameof(ErgazomenosKartaOrometrisisDto.ErgazomenosId), ErgazomenosId.ToString()));
        Termatika = await PairsHttpService.GetTermatika();
    }

    public override async Task LoadSubset()
    {
        // Replaces Subset with the server's answer for the current SubsetRequest.
        Subset = await OrometrisiHttpService.GetKartaOrometrisisSubset(SubsetRequest);
    }

    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        // With in-cell editing the grid hands back the row object with the edited values already
        // in it, including TermatikaIds written by the editor's ValueChanged callback.
        var item = args.Item as ErgazomenosKartaOrometrisisDto;
        await OrometrisiHttpService.UpdateKartaOrometrisis(item);

        // Runs only after the update call finishes, so the grid reads data that already includes
        // the change.
        ReloadGridData();
    }

    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var item = args.Item as ErgazomenosKartaOrometrisisDto;
        // Only the Id goes to the service.
        await OrometrisiHttpService.DeleteKartaOrometrisis(item.Id);

        ReloadGridData();
    }

    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var item = args.Item as ErgazomenosKartaOrometrisisDto;
        // A row added from the toolbar has no employee yet; setting it here ties the card to the
        // employee this list filters on, so it shows up after the reload.
        item.ErgazomenosId = ErgazomenosId;
        await OrometrisiHttpService.CreateKartaOrometrisis(item);

        ReloadGridData();
    }

    /// <summary>
    /// Render tree built by hand; each sequence number is a fixed constant per position so Blazor's
    /// diffing can match frames between renders.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-id-card-alt mr-1\"></i> Κάρτες Ωρομέτρησης\r\n        </h4></div>\r\n    ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body border");

        builder.OpenComponent<TelerikGrid<ErgazomenosKartaOrometrisisDto>>(5);
        builder.AddAttribute(6, "EnableLoaderContainer", false);
        builder.AddAttribute(7, "Pageable", true);
        builder.AddAttribute(8, "Sortable", true);
        builder.AddAttribute(9, "Resizable", true);
        // Bound to the inherited SelectedPageSize, which the page-size toggle below changes
        // through PageSizeChanged.
        builder.AddAttribute(10, "PageSize", SelectedPageSize);
        // The grid gets its rows through OnRead and the inherited ReadItems rather than through a
        // Data parameter.
        builder.AddAttribute(11, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(12, "EditMode", GridEditMode.Incell);
        builder.AddAttribute(13, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
        builder.AddAttribute(14, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
        builder.AddAttribute(15, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
        builder.AddAttribute(16, "GridColumns", (RenderFragment)(columns =>
        {
            columns.OpenComponent<GridColumn>(17);
            columns.AddAttribute(18, "Title", "Αριθμός Κάρτας");
            columns.AddAttribute(19, "Field", "ArithmosKartas");
            columns.CloseComponent();
            columns.AddMarkupContent(20, "\r\n                ");

            columns.OpenComponent<GridColumn>(21);
            columns.AddAttribute(22, "Title", "Ημ/νία Από");
            columns.AddAttribute(23, "Field", "Apo");
            columns.AddAttribute(24, "Template", (RenderFragment<object>)(context => cell =>
            {
                // Template context comes as object and is cast to the row type to format Apo as a
                // short date.
                cell.AddContent(25, (context as ErgazomenosKartaOrometrisisDto).Apo.ToShortDateString());
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(26, "\r\n                ");

            columns.OpenComponent<GridColumn>(27);
            columns.AddAttribute(28, "Title", "Ημ/νία Έως");
            columns.AddAttribute(29, "Field", "Eos");
            columns.AddAttribute(30, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as ErgazomenosKartaOrometrisisDto;
                // Eos is nullable; when it has no value the cell stays empty.
                cell.AddContent(31, item.Eos.HasValue ? item.Eos.Value.ToShortDateString() : "");
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(32, "\r\n                ");

            columns.OpenComponent<GridColumn>(33);
            columns.AddAttribute(34, "Title", "Τερματικά");
            columns.AddAttribute(35, "Template", (RenderFragment<object>)(context => cell =>
            {
                var termatikaIds = (context as ErgazomenosKartaOrometrisisDto).TermatikaIds;
                // Example: TermatikaIds [2, 5] with Termatika {(1,"A"), (2,"B"), (5,"C")} gives
                // "B, C". If no id matches a known pair, e.g. [9], DefaultIfEmpty("") gives
                // Aggregate one element and the result is "". Names follow the order of Termatika,
                // not of TermatikaIds.
                cell.AddContent(36, termatikaIds.Count() > 0
                    ? Termatika.Where(t => termatikaIds.Contains(t.Key)).Select(t => t.Value).DefaultIfEmpty("").Aggregate((i, j) => i + ", " + j)
                    : "");
            }));
            columns.AddAttribute(37, "EditorTemplate", (RenderFragment<object>)(context => editor =>
            {
                var item = context as ErgazomenosKartaOrometrisisDto;
                // Points the MultiSelect at the bound property; Blazor needs it alongside Value
                // and ValueChanged.
                Expression<Func<List<int>>> valueExpression = () => item.TermatikaIds;

                editor.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(38);
                editor.AddAttribute(39, "Data", Termatika);
                editor.AddAttribute(40, "FilterOperator", StringFilterOperator.Contains);
                editor.AddAttribute(41, "Filterable", true);
                editor.AddAttribute(42, "Placeholder", "Επιλογή...");
                editor.AddAttribute(43, "ValueField", "Key");
                editor.AddAttribute(44, "TextField", "Value");
                editor.AddAttribute(45, "Width", "100%");
                editor.AddAttribute(46, "Value", item.TermatikaIds);
                // Writes the new selection back into the row, which OnUpdateItem or OnCreateItem
                // then sends to the service.
                editor.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, (List<int> value) =>
                {
                    item.TermatikaIds = value;
                }));
                editor.AddAttribute(48, "ValueExpression", valueExpression);
                editor.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(49, "\r\n                ");

            // Save and Cancel carry ShowInEdit so they are shown while a row is in edit mode; Edit
            // and Delete have no such setting.
            columns.OpenComponent<GridCommandColumn>(50);
            columns.AddAttribute(51, "Width", "100px");
            columns.AddAttribute(52, "ChildContent", (RenderFragment<object>)(context => commands =>
            {
                commands.OpenComponent<GridCommandButton>(53);
                commands.AddAttribute(54, "Command", "Save");
                commands.AddAttribute(55, "Icon", FontIcon.Save);
                commands.AddAttribute(56, "ShowInEdit", true);
                commands.AddAttribute(57, "ChildContent", (RenderFragment)(content =>
                {
                    content.AddMarkupContent(58, "Ενημέρωση");
                }));
                commands.CloseComponent();
                commands.AddMarkupContent(59, "\r\n                    ");

                commands.OpenComponent<GridCommandButton>(60);
                commands.AddAttribute(61, "Command", "Edit");
                commands.AddAttribute(62, "Icon", FontIcon.Pencil);
                commands.CloseComponent();
                commands.AddMarkupContent(63, "\r\n                    ");

                commands.OpenComponent<GridCommandButton>(64);
                commands.AddAttribute(65, "Command", "Delete");
                commands.AddAttribute(66, "Icon", FontIcon.Trash);
                commands.CloseComponent();
                commands.AddMarkupContent(67, "\r\n                    ");

                commands.OpenComponent<GridCommandButton>(68);
                commands.AddAttribute(69, "Command", "Cancel");
                commands.AddAttribute(70, "Icon", FontIcon.Cancel);
                commands.AddAttribute(71, "ShowInEdit", true);
                commands.AddAttribute(72, "ChildContent", (RenderFragment)(content =>
                {
                    content.AddMarkupContent(73, "Ακύρωση");
                }));
                commands.CloseComponent();
            }));
            columns.CloseComponent();
        }));
        // The Add button opens a new row in the grid; saving it raises OnCreate, which is handled
        // by OnCreateItem.
        builder.AddAttribute(74, "GridToolBarTemplate", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<GridCommandButton>(75);
            toolbar.AddAttribute(76, "Command", "Add");
            toolbar.AddAttribute(77, "Icon", FontIcon.Plus);
            toolbar.AddAttribute(78, "ChildContent", (RenderFragment)(content =>
            {
                content.AddMarkupContent(79, "Δημιουργία");
            }));
            toolbar.CloseComponent();
        }));
        // Stores the rendered grid instance in the inherited Grid property so inherited code can
        // refer to it.
        builder.AddComponentReferenceCapture(80, value => Grid = (TelerikGrid<ErgazomenosKartaOrometrisisDto>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(81, "\r\n\r\n        ");

        // Offers AvailablePageSizes as choices; each selection is passed on to the inherited
        // PageSizeChanged.
        builder.OpenComponent<EgMultiToggleButton>(82);
        builder.AddAttribute(83, "Data", AvailablePageSizes);
        builder.AddAttribute(84, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(85, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async (EgMultiToggleButtonEventArgs ps) =>
        {
            await PageSizeChanged(ps);
        }));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }
}
