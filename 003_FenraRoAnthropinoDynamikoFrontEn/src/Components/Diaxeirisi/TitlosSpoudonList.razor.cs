/*
 * Renders an admin page for study titles with a filter card, a paged, sortable grid with inline
 * editing, and a modal for creating a new entry. On initialization four lookup lists are fetched
 * through the pairs service. They feed both the filter combo boxes and the grid's display and
 * editor templates, which turn stored keys into text. Grid pages are read through the inherited
 * ReadItems and the LoadSubset override, which fetches whatever the current SubsetRequest
 * describes. Updates, deletes and closing the create modal each reload the grid. When a parent
 * binds OnEpilogiTitlouCompleted, every row gets a Select button, and a completed create also
 * reports the new item to that parent.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Authorization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using MTitloiSpoudonDto = FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.TitlosSpoudonDto;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

/// <summary>
/// Only authenticated users reach the page, and its layout is picked by LayoutChooser rather than
/// fixed here.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/TitlosSpoudon")]
public class TitlosSpoudonList : BaseList<MTitloiSpoudonDto>
{
    [Inject] private TitlosSpoudonHttpService TitlosSpoudonHttpService { get; set; }
    [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; }

    [Parameter] 
    public EventCallback<MTitloiSpoudonDto> OnEpilogiTitlouCompleted { get; set; }

    /// <summary>
    /// The four lookup lists stay null until OnInitializedAsync has finished, so the grid templates
    /// use ?. and render blank cells instead of throwing during the first renders.
    /// </summary>
    public List<Pair<int, string>> EkpaideftikaIdrymata { get; set; }
    public List<Pair<int, string>> EidiTitlouSpoudon { get; set; }
    public List<Pair<int, string>> EpipedaSpoudon { get; set; }
    public List<Pair<int, string>> EidikoiTypoiTitlou { get; set; }

    /// <summary>
    /// This property also acts as the create modal's open flag: a non-null value opens the dialog
    /// on the next render and null closes it.
    /// </summary>
    public MTitloiSpoudonDto TitlosSpoudonForCreate { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The four requests are awaited one after another, so each starts only when the previous
        // one has returned; if one throws, the lists after it stay null.
        EkpaideftikaIdrymata = await PairsHttpService.GetEkpaideftikaIdrymata();
        EidiTitlouSpoudon = await PairsHttpService.GetEidiTitlouSpoudon();
        // The enum names are passed as plain strings, and the same names are reused as filter
        // field names in BuildRenderTree.
        EidikoiTypoiTitlou = await PairsHttpService.GetEnumPairs("EidikosTyposTitlouGiaYpologismo");
        EpipedaSpoudon = await PairsHttpService.GetEnumPairs("EpipedoSpoudon");
    }

    /// <summary>
    /// Called both when the modal closes itself and after a completed create. Clearing the model
    /// closes the dialog, and the reload makes a newly created row appear in the grid.
    /// </summary>
    public void OnCreateModalClosed()
    {
        TitlosSpoudonForCreate = null;
        ReloadGridData();
    }

    /// <summary>
    /// The parent is notified before the dialog closes; with no delegate bound, InvokeAsync
    /// completes without doing anything.
    /// </summary>
    public async Task OnCreateCompleted(MTitloiSpoudonDto dto)
    {
        await OnEpilogiTitlouCompleted.InvokeAsync(dto);        
        OnCreateModalClosed();
    }

    /// <summary>
    /// Overrides the base class's loading hook by replacing Subset with the service's answer for
    /// the current SubsetRequest, the same object the filter inputs read their shown values from.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await TitlosSpoudonHttpService.GetFullSubset(SubsetRequest);
    }

    /// <summary>
    /// Only reachable through the Select command button, which is rendered only when a parent has
    /// bound OnEpilogiTitlouCompleted.
    /// </summary>
    private async Task OnSelectClicked(GridCommandEventArgs args)
    {
        var argItem = (MTitloiSpoudonDto)args.Item;
        await OnEpilogiTitlouCompleted.InvokeAsync(argItem);
    }

    /// <summary>
    /// The editor templates have already written the user's choices into the row item, so the whole
    /// item is sent. The reload then shows the values as stored on the server.
    /// </summary>
    public async Task OnUpdateItem(GridCommandEventArgs args)
    {
        var argItem = (MTitloiSpoudonDto)args.Item;
        await TitlosSpoudonHttpService.Update(argItem);
        ReloadGridData();
    }
    /// <summary>
    /// Deletes by Id as soon as the grid raises the command; no confirmation step runs in this
    /// method, and the grid is reloaded afterwards.
    /// </summary>
    public async Task OnDeleteItem(GridCommandEventArgs args)
    {
        var myItem = (MTitloiSpoudonDto)args.Item;
        await TitlosSpoudonHttpService.Delete(myItem.Id);
        ReloadGridData();
    }
    
    public void OnCreateItemClicked()
    {
        // Pre-fills the institution from the active filter. With the institution filter set to key
        // 7, the new title starts with EkpaideftikoIdrymaId = 7; with no filter it starts as null.
        int? ekpaideftikoIdrymaId = FilterHelper.GetFilterSingle<int?>(SubsetRequest, nameof(MTitloiSpoudonDto.EkpaideftikoIdrymaId));
        TitlosSpoudonForCreate = new MTitloiSpoudonDto
        {
            EkpaideftikoIdrymaId = ekpaideftikoIdrymaId,
        };
    }

    /// <summary>
    /// Builds the markup by hand. Sequence numbers must stay constant and unique within each
    /// builder scope, because Blazor's diff matches frames by them, and renumbering changes which
    /// elements and components keep their state.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(0, "Τίτλοι Σπουδών")));
        builder.CloseComponent();

        builder.OpenElement(2, "section");

        // Filters card
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card my-0");
        builder.AddMarkupContent(5, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "card-body");
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "row form-group");

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "col");
        builder.AddMarkupContent(12, "<label>Περιγραφή</label>");
        builder.OpenElement(13, "input");
        builder.AddAttribute(14, "class", "form-control");
        // The input is re-filled from SubsetRequest on every render, so the typed filter text
        // survives re-renders and reloads.
        builder.AddAttribute(15, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "Perigrafi", true));
        // onchange fires when the input is committed, not on every keystroke; a null value
        // produces a null filter text.
        builder.AddAttribute(16, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
            e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
        builder.CloseElement();
        builder.CloseElement();

        // Each combo box needs only one outer sequence number, because BuildFilterComboBox opens a
        // region in which numbering restarts at zero.
        BuildFilterComboBox(builder, 17, "Εκπαιδευτικό Ίδρυμα", EkpaideftikaIdrymata, "EkpaideftikoIdrymaId");
        BuildFilterComboBox(builder, 18, "Είδος Τίτλου Σπουδών", EidiTitlouSpoudon, "EidosTitlouSpoudonId");
        BuildFilterComboBox(builder, 19, "Επίπεδο Σπουδών", EpipedaSpoudon, "EpipedoSpoudon");
        BuildFilterComboBox(builder, 20, "Ειδικός Τύπος", EidikoiTypoiTitlou, "EidikosTyposTitlouGiaYpologismo");

        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Results card
        builder.OpenElement(21, "div");
        builder.AddAttribute(22, "class", "card");
        builder.OpenElement(23, "div");
        builder.AddAttribute(24, "class", "card-header gradient-header py-1 d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(25, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-graduation-cap mr-1\"></i>Τίτλοι Σπουδών</h4>");
        builder.OpenElement(26, "button");
        builder.AddAttribute(27, "class", "btn btn-outline-light btn-sm m-0 ml-1");
        builder.AddAttribute(28, "type", "button");
        builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateItemClicked));
        builder.AddMarkupContent(30, "<i class=\"fas fa-plus\"></i> Δημιουργία");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(31, "div");
        builder.AddAttribute(32, "class", "card-body");

        builder.OpenComponent<EgLoader>(33);
        builder.AddAttribute(34, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<EgMultiToggleButton>(35);
        builder.AddAttribute(36, "Data", AvailablePageSizes);
        builder.AddAttribute(37, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(38, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
            ps => PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.OpenComponent<TelerikGrid<MTitloiSpoudonDto>>(39);
        // The grid's own loading overlay is turned off; the EgLoader above shows the loading state
        // through IsLoading instead.
        builder.AddAttribute(40, "EnableLoaderContainer", false);
        builder.AddAttribute(41, "Pageable", true);
        builder.AddAttribute(42, "Sortable", true);
        builder.AddAttribute(43, "Resizable", true);
        // The page size comes from SelectedPageSize, so a choice in the toggle above takes effect
        // when the grid is rendered again.
        builder.AddAttribute(44, "PageSize", SelectedPageSize);
        // With OnRead the grid holds no full data set; every page or sort change asks ReadItems
        // for just that page.
        builder.AddAttribute(45, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, args => ReadItems(args)));
        builder.AddAttribute(46, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(47, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, args => OnUpdateItem(args)));
        builder.AddAttribute(48, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, args => OnDeleteItem(args)));
        builder.AddAttribute(49, "GridColumns", (RenderFragment)BuildGridColumns);
        // Stores the rendered grid instance in the inherited Grid property so the base class can
        // reach it.
        builder.AddComponentReferenceCapture(50, grid => Grid = (TelerikGrid<MTitloiSpoudonDto>)grid);
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        // Create dialog
        builder.OpenComponent<Modal>(51);
        builder.AddAttribute(52, "Title", "Προσθήκη Τίτλου Σπουδών");
        builder.AddAttribute(53, "WindowSize", "lg");
        builder.AddAttribute(54, "IsOpen", TitlosSpoudonForCreate != null);
        builder.AddAttribute(55, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnCreateModalClosed));
        builder.AddAttribute(56, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<TitlosSpoudonDetail>(0);
            // The detail component receives the DTO built in OnCreateItemClicked, including any
            // pre-filled institution.
            content.AddAttribute(1, "Model", TitlosSpoudonForCreate);
            content.AddAttribute(2, "OnCreateCompleted", EventCallback.Factory.Create<MTitloiSpoudonDto>(this, dto => OnCreateCompleted(dto)));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// OpenRegion gives each call its own sequence space, so the inner numbers from zero don't
    /// clash with the caller's or with other calls.
    /// </summary>
    private void BuildFilterComboBox(RenderTreeBuilder builder, int sequence, string label, List<Pair<int, string>> data, string field)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(4);
        builder.AddAttribute(5, "Class", "w-100");
        builder.AddAttribute(6, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(7, "Data", data);
        builder.AddAttribute(8, "ValueField", "Key");
        builder.AddAttribute(9, "TextField", "Value");
        builder.AddAttribute(10, "Value", FilterHelper.GetFilterSingle<int?>(SubsetRequest, field, true));
        // int?.ToString() turns a cleared selection into an empty string, not null: picking key 5
        // passes "5", and clearing passes "".
        builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<int?>(this,
            x => OnFilterChanged(new PropertyFilter(field, x.ToString()))));
        builder.AddAttribute(12, "Placeholder", "Επιλογή...");
        builder.AddAttribute(13, "ClearButton", true);
        builder.AddAttribute(14, "Filterable", true);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Generic over TValue so one helper can bind properties of different types, with the combo
    /// box's value type taken from the property. Value, ValueChanged and ValueExpression together
    /// make up the manual two-way binding the component needs. Unlike the filter combos, there is
    /// no clear button, so a row value can be changed but not emptied here.
    /// </summary>
    private void BuildEditorComboBox<TValue>(RenderTreeBuilder builder, List<Pair<int, string>> data, TValue value,
        Action<TValue> setValue, Expression<Func<TValue>> valueExpression)
    {
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, TValue>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(3, "Filterable", true);
        builder.AddAttribute(4, "Data", data);
        builder.AddAttribute(5, "ValueField", "Key");
        builder.AddAttribute(6, "TextField", "Value");
        builder.AddAttribute(7, "ClearButton", false);
        builder.AddAttribute(8, "Value", value);
        builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
        builder.AddAttribute(10, "ValueExpression", valueExpression);
        builder.CloseComponent();
    }

    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddAttribute(1, "Title", "Περιγραφή");
        columns.AddAttribute(2, "Field", "Perigrafi");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(3);
        columns.AddAttribute(4, "Title", "Εκπαιδευτικό Ίδρυμα");
        columns.AddAttribute(5, "Field", "EkpaideftikoIdrymaId");
        // Looks up the stored id in the lookup list to show its text. An id of 3 shows the Value
        // of the pair whose Key is 3, and an id with no matching pair shows an empty cell.
        columns.AddAttribute(6, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(0, EkpaideftikaIdrymata?
                .FirstOrDefault(x => x.Key == (context as MTitloiSpoudonDto).EkpaideftikoIdrymaId)?.Value)));
        columns.AddAttribute(7, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as MTitloiSpoudonDto;
            // The setter writes straight into the row object being edited, which is the object
            // OnUpdateItem later sends to the service.
            BuildEditorComboBox(editor, EkpaideftikaIdrymata, item.EkpaideftikoIdrymaId,
                value => item.EkpaideftikoIdrymaId = value, () => item.EkpaideftikoIdrymaId);
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(8);
        columns.AddAttribute(9, "Title", "Είδος Τίτλου Σπουδών");
        columns.AddAttribute(10, "Field", "EidosTitlouSpoudonId");
        columns.AddAttribute(11, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(0, EidiTitlouSpoudon?
                .FirstOrDefault(x => x.Key == (context as MTitloiSpoudonDto).EidosTitlouSpoudonId)?.Value)));
        columns.AddAttribute(12, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as MTitloiSpoudonDto;
            BuildEditorComboBox(editor, EidiTitlouSpoudon, item.EidosTitlouSpoudonId,
                value => item.EidosTitlouSpoudonId = value, () => item.EidosTitlouSpoudonId);
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(13);
        columns.AddAttribute(14, "Title", "Ειδικός Τύπος");
        columns.AddAttribute(15, "Field", "EidikosTyposTitlouGiaYpologismo");
        // Shows the enum's description text rather than its raw name or number.
        columns.AddAttribute(16, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(0, EnumHelper.GetDescription((Enum)(context as MTitloiSpoudonDto).EidikosTyposTitlouGiaYpologismo))));
        columns.AddAttribute(17, "EditorTemplate", (RenderFragment<object>)(context => editor =>
        {
            var item = context as MTitloiSpoudonDto;
            // Edited through the integer companion property, because the combo box offers the
            // integer keys returned by GetEnumPairs, not enum values.
            BuildEditorComboBox(editor, EidikoiTypoiTitlou, item.EidikosTyposTitlouGiaYpologismoInt,
                value => item.EidikosTyposTitlouGiaYpologismoInt = value, () => item.EidikosTyposTitlouGiaYpologismoInt);
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(18);
        columns.AddAttribute(19, "Title", "Επίπεδο Σπουδών");
        columns.AddAttribute(20, "Field", "EpipedoSpoudon");
        // This column is display-only in inline edit mode, so the level of study cannot be changed
        // from the grid.
        columns.AddAttribute(21, "Editable", false);
        columns.AddAttribute(22, "Template", (RenderFragment<object>)(context => cell =>
            cell.AddContent(0, EnumHelper.GetDescription((Enum)(context as MTitloiSpoudonDto).EpipedoSpoudon))));
        columns.CloseComponent();

        // Save and Cancel appear only while a row is in edit mode; Edit and Delete use the grid's
        // default visibility.
        columns.OpenComponent<GridCommandColumn>(23);
        columns.AddAttribute(24, "Width", "140px");
        columns.AddAttribute(25, "ChildContent", (RenderFragment<object>)(context => commands =>
        {
            commands.OpenComponent<GridCommandButton>(0);
            commands.AddAttribute(1, "Command", "Save");
            commands.AddAttribute(2, "Icon", FontIcon.Save);
            commands.AddAttribute(3, "ShowInEdit", true);
            commands.AddAttribute(4, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Ενημέρωση")));
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(5);
            commands.AddAttribute(6, "Command", "Edit");
            commands.AddAttribute(7, "Icon", FontIcon.Pencil);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(8);
            commands.AddAttribute(9, "Command", "Delete");
            commands.AddAttribute(10, "Icon", FontIcon.Trash);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(11);
            commands.AddAttribute(12, "Command", "Cancel");
            commands.AddAttribute(13, "Icon", FontIcon.Cancel);
            commands.AddAttribute(14, "ShowInEdit", true);
            commands.AddAttribute(15, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Ακύρωση")));
            commands.CloseComponent();

            // The Select button exists only when a parent has bound the callback, which lets the
            // page work as a picker inside another view as well as a standalone admin page.
            if (OnEpilogiTitlouCompleted.HasDelegate)
            {
                commands.OpenComponent<GridCommandButton>(16);
                commands.AddAttribute(17, "Command", "Select");
                commands.AddAttribute(18, "Icon", FontIcon.Check);
                // Hidden while a row is being edited, so a half-edited row can't be handed to the
                // parent.
                commands.AddAttribute(19, "ShowInEdit", false);
                commands.AddAttribute(20, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, args => OnSelectClicked(args)));
                commands.AddAttribute(21, "ChildContent", (RenderFragment)(text => text.AddContent(0, "Επιλογή")));
                commands.CloseComponent();
            }
        }));
        columns.CloseComponent();
    }
}
