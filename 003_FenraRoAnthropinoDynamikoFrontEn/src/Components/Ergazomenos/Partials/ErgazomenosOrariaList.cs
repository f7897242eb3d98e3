/*
 * Shows one employee's schedule assignments in a card holding a paged, sortable Telerik grid with
 * inline editing, and sends creates, updates and deletes through OrarioHttpService. OnInitialized
 * adds a start-date-descending sort and an employee filter to the base list's initial state.
 * OnInitializedAsync then loads the lookup list of schedules, which the schedule column reads to
 * turn each row's OrarioId into a display name and which OrarioDd is given as the editor. The row
 * commands and the toolbar Add button are rendered only when HrApp is Prosopiko; any other value
 * leaves the grid read-only.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using FenraRo.AnthropinoDynamiko.FrontEnd;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using OrarioDto = FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.OrarioDdDto;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orario;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos.Partials;

[Authorize]
[Layout(typeof(LayoutChooser))]
public class ErgazomenosOrariaList : BaseList<ErgazomenosOrarioDto>
{
    /// <summary>
    /// Read in OnInitialized for the filter and in OnCreateOrarioErgazomenou for new rows. Blazor
    /// runs OnInitialized once per instance, so the filter keeps the value the parameter had at
    /// that point.
    /// </summary>
    [Parameter] public int ErgazomenosId { get; set; }
    /// <summary>
    /// Defaults to Prosopiko, so the grid is editable unless the parent passes another value.
    /// </summary>
    [Parameter] public HrApp HrApp { get; set; } = HrApp.Prosopiko;

    [Inject]
    public OrarioHttpService OrarioHttpService { get; set; }
    [Inject]
    public PairsProsopikoHttpService PairsHttpService { get; set; }

    /// <summary>
    /// Stays null until OnInitializedAsync finishes; the schedule column renders empty cells while
    /// it is null.
    /// </summary>
    public List<OrarioDto> OrarioList { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();

        // Property names are passed as strings and must match the DTO's property names exactly;
        // descending puts the latest start date first.
        InitialSorts.Add(new PropertySort("Apo", descending: true));
        // The filter value is passed as a string, so the id is converted with ToString here.
        InitialFilters.Add(new PropertyFilter("ErgazomenosId", (ErgazomenosId.ToString())));
    }

    protected override async Task OnInitializedAsync()
    {
        // Only these two kinds are fetched, and the schedule column looks up row ids in this list
        // alone.
        var orariesTypes = new[] { EidosOrariou.SuntomoDiastimaOrariou, EidosOrariou.EktakoDiastimaOrariou };
        OrarioList = await OrarioHttpService.GetOrarioListForDd(orariesTypes);
    }


    public override async Task LoadSubset()
    {
        // Replaces Subset as a whole with the page the service returns for the base list's current
        // SubsetRequest.
        Subset = await OrarioHttpService.GetErgazomenosOrarioSubset(SubsetRequest);
    }

    public async Task OnCreateOrarioErgazomenou(GridCommandEventArgs args)
    {
        var orarioErgazomenouToCreate = (ErgazomenosOrarioDto)args.Item;
        // Stamps the employee id from the parameter onto the new row, so each row created here
        // belongs to the employee the grid is filtered on.
        orarioErgazomenouToCreate.ErgazomenosId = ErgazomenosId;

        await OrarioHttpService.CreateErgazomenosOrario(orarioErgazomenouToCreate);
    }

    public async Task OnUpdateOrarioErgazomenou(GridCommandEventArgs args)
    {
        var orarioErgazomenouToUpdate = (ErgazomenosOrarioDto)args.Item;

        // Sends the edited row as it is, including any OrarioId the editor template wrote into it.
        await OrarioHttpService.UpdateErgazomenosOrario(orarioErgazomenouToUpdate);
    }

    public async Task OnDeleteOrarioErgazomenou(GridCommandEventArgs args)
    {
        var orarioErgazomenouToDelete = (ErgazomenosOrarioDto)args.Item;


        // Only the row's Id is sent for a delete.
        await OrarioHttpService.DeleteErgazomenosOrario(orarioErgazomenouToDelete.Id);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers are fixed literals that rise in source order within each builder, so
        // Blazor's diff can match frames between renders; a new element needs numbers that keep
        // this order.
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");
        builder.AddMarkupContent(2,
            "<div class=\"card-header gradient-header text-light d-flex align-items-center justify-content-between\">" +
            "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\">" +
            "<i class=\"fas fa-clock mr-1\"></i> Ωράρια</h4></div>");

        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body border");

        builder.OpenComponent<EgLoader>(5);
        // The grid's own loader is turned off below, so this component is the only loading
        // indicator shown.
        builder.AddAttribute(6, "IsLoading", IsLoading);
        builder.CloseComponent();

        builder.OpenComponent<TelerikGrid<ErgazomenosOrarioDto>>(7);
        builder.AddAttribute(8, "EnableLoaderContainer", false);
        // Rows are fetched through the base list's ReadItems rather than bound as a data
        // collection.
        builder.AddAttribute(9, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(10, "Pageable", true);
        builder.AddAttribute(11, "Sortable", true);
        builder.AddAttribute(12, "Resizable", true);
        // Comes from SelectedPageSize, which the page-size toggle below changes through
        // PageSizeChanged.
        builder.AddAttribute(13, "PageSize", SelectedPageSize);
        builder.AddAttribute(14, "EditMode", GridEditMode.Inline);
        builder.AddAttribute(15, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateOrarioErgazomenou));
        builder.AddAttribute(16, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateOrarioErgazomenou));
        builder.AddAttribute(17, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteOrarioErgazomenou));
        builder.AddAttribute(18, "GridColumns", (RenderFragment)RenderGridColumns);
        builder.AddAttribute(19, "GridToolBarTemplate", (RenderFragment)RenderGridToolBar);
        // Keeps the rendered grid in Grid, so code in the base list can reach the instance.
        builder.AddComponentReferenceCapture(20, value => Grid = (TelerikGrid<ErgazomenosOrarioDto>)value);
        builder.CloseComponent();

        builder.OpenComponent<EgMultiToggleButton>(21);
        builder.AddAttribute(22, "Data", AvailablePageSizes);
        builder.AddAttribute(23, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        builder.AddAttribute(24, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
        builder.CloseComponent();

        builder.CloseElement();
        builder.CloseElement();
    }

    private void RenderGridColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(0);
        builder.AddAttribute(1, "Field", "Apo");
        builder.AddAttribute(2, "Title", "Από");
        builder.AddAttribute(3, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            // Apo is formatted directly, while Eos below uses ?. and leaves its cell empty when a
            // period has no end date.
            templateBuilder.AddContent(0, (context as ErgazomenosOrarioDto).Apo.ToDateString());
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(4);
        builder.AddAttribute(5, "Field", "Eos");
        builder.AddAttribute(6, "Title", "Έως Και");
        builder.AddAttribute(7, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            templateBuilder.AddContent(0, (context as ErgazomenosOrarioDto).Eos?.ToDateString());
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridColumn>(8);
        builder.AddAttribute(9, "Field", "OrarioId");
        builder.AddAttribute(10, "Title", "Ωράριο");
        builder.AddAttribute(11, "Template", (RenderFragment<object>)(context => templateBuilder =>
        {
            // Each row's OrarioId must be in OrarioList, which holds only short-period and extra
            // schedules; First throws for any other id. The cell stays empty until
            // OnInitializedAsync has filled OrarioList, whose end draws the rows again.
            if (OrarioList == null) return;
            var onomaOrariou = OrarioList.Where(x => x.Id == (context as ErgazomenosOrarioDto).OrarioId).First();
            // Joins the description, the kind's description and the word Πλήρες when PliresOrario
            // is true; for a full schedule described as A whose kind reads B, the cell shows "A B
            // Πλήρες".
            var displayTitleName = onomaOrariou.Perigrafi + " " + onomaOrariou.EidosOrariou.GetDescription() + (onomaOrariou.PliresOrario ? " Πλήρες" : "");

            templateBuilder.AddContent(0, displayTitleName);
        }));
        builder.AddAttribute(12, "EditorTemplate", (RenderFragment<object>)(context => editorBuilder =>
        {
            var OrarioErgazomenouToEdit = context as ErgazomenosOrarioDto;

            editorBuilder.OpenComponent<OrarioDd>(0);
            // OrarioDd takes a nullable id, so the row's int is cast to int? here.
            editorBuilder.AddAttribute(1, "OrarioId", (int?)OrarioErgazomenouToEdit.OrarioId);
            // Writes the selection straight into the row being edited, so the grid's Save passes
            // it on to OnUpdateOrarioErgazomenou or OnCreateOrarioErgazomenou.
            editorBuilder.AddAttribute(2, "OnOrarioChanged", EventCallback.Factory.Create<int?>(this, (int? orarioId) => OrarioErgazomenouToEdit.OrarioId = orarioId.Value));
            editorBuilder.CloseComponent();
        }));
        builder.CloseComponent();

        builder.OpenComponent<GridCommandColumn>(13);
        builder.AddAttribute(14, "Width", "100px");
        builder.AddAttribute(15, "ChildContent", (RenderFragment<object>)(context => commandBuilder =>
        {
            // With ShowInEdit, Save and Cancel appear while a row is in inline edit mode; without
            // the HrApp check passing, the command column renders no buttons.
            if (HrApp == HrApp.Prosopiko)
            {
                commandBuilder.OpenComponent<GridCommandButton>(0);
                commandBuilder.AddAttribute(1, "Command", "Save");
                commandBuilder.AddAttribute(2, "Icon", FontIcon.Save);
                commandBuilder.AddAttribute(3, "ShowInEdit", true);
                commandBuilder.CloseComponent();

                commandBuilder.OpenComponent<GridCommandButton>(4);
                commandBuilder.AddAttribute(5, "Command", "Edit");
                commandBuilder.AddAttribute(6, "Icon", FontIcon.Pencil);
                commandBuilder.CloseComponent();

                commandBuilder.OpenComponent<GridCommandButton>(7);
                commandBuilder.AddAttribute(8, "Command", "Delete");
                commandBuilder.AddAttribute(9, "Icon", FontIcon.Trash);
                commandBuilder.CloseComponent();

                commandBuilder.OpenComponent<GridCommandButton>(10);
                commandBuilder.AddAttribute(11, "Command", "Cancel");
                commandBuilder.AddAttribute(12, "Icon", FontIcon.Cancel);
                commandBuilder.AddAttribute(13, "ShowInEdit", true);
                commandBuilder.CloseComponent();
            }
        }));
        builder.CloseComponent();
    }

    private void RenderGridToolBar(RenderTreeBuilder builder)
    {
        // Add opens a new inline row, and saving it raises OnCreate, which goes to
        // OnCreateOrarioErgazomenou.
        if (HrApp == HrApp.Prosopiko)
        {
            builder.OpenComponent<GridCommandButton>(0);
            builder.AddAttribute(1, "Command", "Add");
            builder.AddAttribute(2, "Icon", FontIcon.Plus);
            builder.AddAttribute(3, "ChildContent", (RenderFragment)(contentBuilder => contentBuilder.AddMarkupContent(0, "Δημιουργία")));
            builder.CloseComponent();
        }
    }
}
