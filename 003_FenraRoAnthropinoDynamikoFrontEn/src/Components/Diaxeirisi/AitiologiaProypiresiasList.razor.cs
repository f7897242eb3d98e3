/*
 * Shows a page that lists, filters and edits records of one kind in a Telerik grid, with inline
 * add, edit and delete. The grid pulls its rows through the inherited ReadItems handler, and this
 * class supplies those rows by overriding LoadSubset to fetch them from the injected HTTP service.
 * The two filter controls pass a PropertyFilter, keyed by a DTO property name, to the inherited
 * OnFilterChanged. Each grid command sends its row to the service and then reloads the grid. The
 * enum description list is built once in the constructor and shared by the filter combo, the
 * column's cell template and its editor.
 */
using System.Threading.Tasks;

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Collections.Generic;
using System.Linq;
using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;


/// <summary>
/// The page is reachable only by an authorized user, and LayoutChooser picks its layout.
/// </summary>
[Layout(typeof(LayoutChooser))]
[Authorize]
[Route("/Diaxeirisi/AitiologiaProypiresias")]
public class AitiologiaProypiresiasList : BaseList<AitiologiaProypiresiasDto>
{
    /// <summary>
    /// Every read and write on this page goes through this service, which the framework injects.
    /// </summary>
    [Inject]
    public AitiologiaProypiresiasHttpService AitiologiaProypiresiasHttpService { get; set; }

    /// <summary>
    /// Holds the enum's keys paired with their description text; the null initializer is always
    /// overwritten by the constructor.
    /// </summary>
    public List<Pair<int,string>> EidiProypiresias { get; set; } = null;

    public AitiologiaProypiresiasList()
    {
        // Built in the constructor, so the list exists before the first render reaches the combo
        // boxes and the cell template.
        EidiProypiresias = EnumHelper.GetDescriptionsList<EidosProypiresias>();
    }

    public override async Task LoadSubset()
    {
        // SubsetRequest holds the paging and filter state kept by the base list; the result is
        // stored in Subset for the base to bind to the grid.
        Subset = await AitiologiaProypiresiasHttpService.GetListSubset(SubsetRequest);
    }

    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        // The grid hands the edited row over as object; the cast throws if it is not this DTO
        // type.
        var item = (AitiologiaProypiresiasDto)args.Item;
        await AitiologiaProypiresiasHttpService.Update(item);
        // The reload runs only after the update call finishes, so the grid shows the saved state.
        ReloadGridData();
    }

    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var item = (AitiologiaProypiresiasDto)args.Item;
        // Only the Id is sent, so the service deletes by key alone.
        await AitiologiaProypiresiasHttpService.Delete(item.Id);
        ReloadGridData();
    }

    public async Task OnCreateItem(GridCommandEventArgs args)
    {
        var item = (AitiologiaProypiresiasDto)args.Item;
        await AitiologiaProypiresiasHttpService.Create(item);
        ReloadGridData();
    }

    /// <summary>
    /// Markup is written by hand; each sequence number is a fixed constant per call site, which
    /// Blazor's diffing relies on, so keep them unique and unchanged when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Αιτιολογίες Προϋπηρεσίας")));
        builder.CloseComponent();

        builder.OpenElement(3, "section");

        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card mt-0 mb-0");
        builder.AddMarkupContent(6, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "form-group d-flex flex-wrap");

        builder.OpenElement(9, "div");
        builder.AddAttribute(10, "class", "m-1");
        builder.AddMarkupContent(11, "<h6 class=\"mt-1\">Περιγραφή</h6>");
        builder.OpenElement(12, "input");
        builder.AddAttribute(13, "class", "form-control mt-1");
        // onchange fires when the value is committed, not on every keystroke; the filter name must
        // match the DTO property "Perigrafi".
        builder.AddAttribute(14, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "m-1");
        builder.AddMarkupContent(17, "<h6 class=\"mt-1\">Είδος Προϋπηρεσίας</h6>");
        // Bound as int? so the clear button can empty the selection.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(18);
        builder.AddAttribute(19, "Class", "w-100");
        builder.AddAttribute(20, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(21, "Data", EidiProypiresias);
        builder.AddAttribute(22, "ValueField", "Key");
        builder.AddAttribute(23, "TextField", "Value");
        // Clearing the combo gives a null int?, whose ToString() returns an empty string, so the
        // filter is sent with an empty value.
        builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter("EidosProypiresias", x.ToString()))));
        builder.AddAttribute(25, "Placeholder", "Επιλογή...");
        builder.AddAttribute(26, "ClearButton", true);
        builder.AddAttribute(27, "Filterable", true);
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(28, "div");
        builder.AddAttribute(29, "class", "card");
        builder.AddMarkupContent(30, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-drafting-compass mr-1\"></i>Αιτιολογίες Προϋπηρεσίας</h4></div>");
        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "card-body");

        builder.OpenComponent<EgLoader>(33);
        builder.AddAttribute(34, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<TelerikGrid<AitiologiaProypiresiasDto>>(35);
        builder.AddAttribute(36, "Data", GridObservableData);
        builder.AddAttribute(37, "Pageable", true);
        builder.AddAttribute(38, "Sortable", true);
        builder.AddAttribute(39, "Resizable", true);
        builder.AddAttribute(40, "PageSize", SelectedPageSize);
        builder.AddAttribute(41, "EditMode", GridEditMode.Inline);
        // With OnRead the grid asks the component for each page instead of holding all the data,
        // and sorting and paging go through ReadItems too.
        builder.AddAttribute(42, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(43, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
        builder.AddAttribute(44, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
        builder.AddAttribute(45, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
        builder.AddAttribute(46, "GridColumns", (RenderFragment)BuildGridColumns);
        builder.AddAttribute(47, "GridToolBar", (RenderFragment)(toolbar =>
        {
            toolbar.OpenComponent<GridCommandButton>(0);
            toolbar.AddAttribute(1, "Command", "Add");
            toolbar.AddAttribute(2, "Icon", FontIcon.Plus);
            toolbar.AddAttribute(3, "ChildContent", (RenderFragment)(text => text.AddContent(4, "Δημιουργία")));
            toolbar.CloseComponent();
        }));
        // Stores the rendered grid instance in Grid, replacing the reference on each render.
        builder.AddComponentReferenceCapture(48, component => Grid = (TelerikGrid<AitiologiaProypiresiasDto>)component);
        builder.CloseComponent();

        builder.OpenComponent<EgMultiToggleButton>(49);
        builder.AddAttribute(50, "Data", AvailablePageSizes);
        builder.AddAttribute(51, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // Page-size selection is passed to the inherited PageSizeChanged.
        builder.AddAttribute(52, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
            async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
    }

    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddAttribute(1, "Title", "Περιγραφή");
        columns.AddAttribute(2, "Field", "Perigrafi");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(3);
        columns.AddAttribute(4, "Title", "Είδος Προϋπηρεσίας");
        columns.AddAttribute(5, "Field", "EidosProypiresias");
        // Cell text comes from the pair whose Key equals the row's enum cast to int; for example,
        // an enum value that converts to 3 shows the text of the pair keyed 3. If no pair matches,
        // FirstOrDefault yields null and the cell is empty.
        columns.AddAttribute(6, "Template", (RenderFragment<object>)(context => cell =>
        {
            cell.AddContent(0, EidiProypiresias?
                .Where(x => x.Key == (int)(context as AitiologiaProypiresiasDto).EidosProypiresias)
                .FirstOrDefault()?.Value);
        }));
        columns.AddAttribute(7, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as AitiologiaProypiresiasDto;
            // Here the value type is the enum itself, not a nullable int, so the clear button is
            // off because an empty choice could not be stored.
            editor.OpenComponent<TelerikComboBox<Pair<int, string>, EidosProypiresias>>(0);
            editor.AddAttribute(1, "Class", "w-100");
            editor.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            editor.AddAttribute(3, "Filterable", true);
            editor.AddAttribute(4, "Data", EidiProypiresias);
            editor.AddAttribute(5, "ValueField", "Key");
            editor.AddAttribute(6, "Placeholder", "Επιλογή...");
            editor.AddAttribute(7, "TextField", "Value");
            editor.AddAttribute(8, "ClearButton", false);
            // Value, ValueChanged and ValueExpression together form the two-way binding that
            // @bind-Value would produce; ValueExpression lets validation find the bound property.
            editor.AddAttribute(9, "Value", item.EidosProypiresias);
            editor.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<EidosProypiresias>(this,
                value => item.EidosProypiresias = value));
            editor.AddAttribute(11, "ValueExpression", (System.Linq.Expressions.Expression<Func<EidosProypiresias>>)(() => item.EidosProypiresias));
            editor.CloseComponent();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridCommandColumn>(8);
        // Save and Cancel have ShowInEdit set so they appear while a row is in edit mode; Edit and
        // Delete appear when it is not.
        columns.AddAttribute(9, "ChildContent", (RenderFragment<object>)(context => buttons =>
        {
            buttons.OpenComponent<GridCommandButton>(0);
            buttons.AddAttribute(1, "Command", "Save");
            buttons.AddAttribute(2, "Icon", FontIcon.Save);
            buttons.AddAttribute(3, "ShowInEdit", true);
            buttons.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(5, "Ενημέρωση")));
            buttons.CloseComponent();

            buttons.OpenComponent<GridCommandButton>(6);
            buttons.AddAttribute(7, "Command", "Edit");
            buttons.AddAttribute(8, "Icon", FontIcon.Pencil);
            buttons.CloseComponent();

            buttons.OpenComponent<GridCommandButton>(9);
            buttons.AddAttribute(10, "Command", "Delete");
            buttons.AddAttribute(11, "Icon", FontIcon.Trash);
            buttons.CloseComponent();

            buttons.OpenComponent<GridCommandButton>(12);
            buttons.AddAttribute(13, "Command", "Cancel");
            buttons.AddAttribute(14, "Icon", FontIcon.Cancel);
            buttons.AddAttribute(15, "ShowInEdit", true);
            buttons.AddAttribute(16, "ChildContent", (RenderFragment)(text => text.AddContent(17, "Ακύρωση")));
            buttons.CloseComponent();
        }));
        columns.CloseComponent();
    }
}
