/*
 * Renders, in hand-written render-tree code, a paged Telerik grid of the grade records for one
 * DaykErgazomenosId, together with a modal editor and a delete confirmation dialog. Two nullable
 * ids drive the UI. EditId opens the modal, with 0 meaning a new record and a row Id meaning an
 * existing one. IdToDelete shows the dialog. Rows come from DaykHttpService through LoadSubset.
 * Deleting, saving, and a successful automatic grade update all end with RefreshThroughState.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;

[Layout(typeof(LayoutChooser))]
public class DaykErgazomenosVathmoiList : BaseList<DaykErgazomenosVathmosDto>
{
    /// <summary>
    /// These classes are applied to the plain HTML edit and delete buttons in the command column,
    /// so that they get Telerik button styling.
    /// </summary>
    private const string GridButtonClass = "telerik-blazor k-button k-button-solid k-rounded-md k-button-rectangle k-button-md k-button-solid-base";

    [Parameter]
    public int ErgazomenosId { get; set; }
    [Parameter]
    public int DaykErgazomenosId { get; set; }

    [Inject]
    private DaykHttpService DaykHttpService { get; set; }

    private int? EditId { get; set; }
    private int? IdToDelete { get; set; }
    protected override void OnInitialized()
    {
         InitialSorts.Add(new ("ImerominiaXorigisis", false));
         // Rows are filtered by DaykErgazomenosId only. ErgazomenosId is not used here and is only
         // passed on to the detail editor.
         InitialFilters.Add(new("DaykErgazomenosId", DaykErgazomenosId.ToString()));
    }

    /// <summary>
    /// Sequence numbers are fixed literals, as Blazor's diffing expects. Keep each one constant,
    /// and don't compute them, when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The button and grid appear only once Subset is loaded. The modal and dialog are always
        // emitted and shown or hidden through their IsOpen and Visible flags.
        if (Subset != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body text-right");

            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-primary");
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAutomatiDimiourgiaVathmonDaykClicked));
            builder.AddMarkupContent(5, "Ενημέρωση Βαθμών ΔΑΥΚ απο τις Αποφάσεις του Εργαζομένου");
            builder.CloseElement();

            builder.OpenComponent<TelerikGrid<DaykErgazomenosVathmosDto>>(7);
            builder.AddAttribute(8, "Pageable", true);
            builder.AddAttribute(9, "Sortable", true);
            builder.AddAttribute(10, "Resizable", true);
            // The grid loads its data through the base ReadItems handler. Page and page size are
            // bound both ways through the lambdas that write back SelectedPageSize and
            // CurrentPage.
            builder.AddAttribute(11, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(12, "PageSize", SelectedPageSize);
            builder.AddAttribute(13, "PageSizeChanged", EventCallback.Factory.Create<int>(this, (int value) => { SelectedPageSize = value; }));
            builder.AddAttribute(14, "Page", CurrentPage);
            builder.AddAttribute(15, "PageChanged", EventCallback.Factory.Create<int>(this, (int value) => { CurrentPage = value; }));
            builder.AddAttribute(16, "GridToolBarTemplate", (RenderFragment)RenderToolBar);
            builder.AddAttribute(22, "GridColumns", (RenderFragment)RenderColumns);
            // Stores the rendered grid instance in the Grid property.
            builder.AddComponentReferenceCapture(46, value => Grid = (TelerikGrid<DaykErgazomenosVathmosDto>)value);
            builder.CloseComponent();

            builder.CloseElement();
        }

        builder.OpenComponent<Modal>(47);
        builder.AddAttribute(48, "Title", "Μισθολογικό Κλιμάκιο ΔΑΥΚ");
        builder.AddAttribute(49, "FixedWidth", "90%");
        // The modal is open whenever EditId has a value, including 0 for "add". Closing it resets
        // EditId to null.
        builder.AddAttribute(50, "IsOpen", EditId.HasValue);
        builder.AddAttribute(51, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { EditId = null; }));
        builder.AddAttribute(52, "ChildContent", (RenderFragment)RenderDetail);
        builder.CloseComponent();

        builder.OpenComponent<ConfirmationDialog>(59);
        builder.AddAttribute(60, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
        builder.AddAttribute(61, "Visible", IdToDelete.HasValue);
        // Cancelling clears IdToDelete, which hides the dialog without deleting anything.
        builder.AddAttribute(62, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
        builder.AddAttribute(63, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Βαθμό ΔΑΥΚ;");
        builder.AddAttribute(64, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    private void RenderToolBar(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridCommandButton>(17);
        // Setting EditId to 0 opens the modal, and the detail component then receives
        // DaykErgazomenosVathmosId 0.
        builder.AddAttribute(18, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, () => { EditId = 0; }));
        builder.AddAttribute(19, "Icon", FontIcon.Plus);
        builder.AddAttribute(20, "ChildContent", (RenderFragment)(content => content.AddMarkupContent(21, "Προσθήκη")));
        builder.CloseComponent();
    }

    private void RenderColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<GridColumn>(23);
        builder.AddAttribute(24, "Field", "VathmosPerigrafi");
        builder.AddAttribute(25, "Title", "Κλιμάκιο");
        builder.CloseComponent();

        // The grid passes each row as object, so it is cast back to DaykErgazomenosVathmosDto. Day
        // 5 of month 3 is shown as "05/03/" followed by the four-digit year.
        RenderFragment<object> dateTemplate = context => cell =>
        {
            var vathmos = context as DaykErgazomenosVathmosDto;
            cell.AddContent(31, vathmos.ImerominiaXorigisis.ToString("dd/MM/yyyy"));
        };

        builder.OpenComponent<GridColumn>(27);
        builder.AddAttribute(28, "Field", "ImerominiaXorigisis");
        builder.AddAttribute(29, "Title", "Ημ. Χορήγησης");
        builder.AddAttribute(30, "Template", dateTemplate);
        builder.CloseComponent();

        // Each button's lambda captures its own row's Id. Edit opens the modal for that row.
        // Delete only marks the row, and the actual deletion waits for the dialog's confirm.
        RenderFragment<object> commands = context => cell =>
        {
            var stDto = context as DaykErgazomenosVathmosDto;

            cell.OpenElement(37, "button");
            cell.AddAttribute(38, "class", GridButtonClass);
            cell.AddAttribute(39, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { EditId = stDto.Id; }));
            cell.AddMarkupContent(40, "<i class=\"fas fa-edit\"></i>");
            cell.CloseElement();

            cell.OpenElement(42, "button");
            cell.AddAttribute(43, "class", GridButtonClass);
            cell.AddAttribute(44, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IdToDelete = stDto.Id; }));
            cell.AddMarkupContent(45, "<i class=\"fas fa-trash\"></i>");
            cell.CloseElement();
        };

        builder.OpenComponent<GridCommandColumn>(33);
        builder.AddAttribute(34, "Width", "150px");
        // The locked column keeps the command buttons in place when the grid scrolls horizontally.
        builder.AddAttribute(35, "Locked", true);
        builder.AddAttribute(36, "ChildContent", commands);
        builder.CloseComponent();
    }

    private void RenderDetail(RenderTreeBuilder builder)
    {
        builder.OpenComponent<DaykVathmosDetail>(53);
        // This fragment is rendered only as the modal's content. GetValueOrDefault turns a null
        // EditId into 0.
        builder.AddAttribute(54, "DaykErgazomenosVathmosId", EditId.GetValueOrDefault());
        builder.AddAttribute(55, "DaykErgazomenosId", DaykErgazomenosId);
        builder.AddAttribute(56, "ErgazomenosId", ErgazomenosId);
        builder.AddAttribute(57, "OnVathmosDaykSaved", EventCallback.Factory.Create(this, OnVathmosDaykSave));
        builder.CloseComponent();
    }

    private async Task DeleteRow()
    {
        // When no row is marked, nothing is deleted, but the marker is still cleared and the grid
        // still reloads.
        if (IdToDelete != null)
            await DaykHttpService.DeleteVathmoDaykAsync(IdToDelete.Value);

        IdToDelete = null;
        await RefreshThroughState();
    }

    private async Task OnAutomatiDimiourgiaVathmonDaykClicked()
    {
        var result = await DaykHttpService.AutomatiDimiourgiaVathmonDaykAsync(DaykErgazomenosId);
        // Comparing with true means the grid reloads only on a true result. A false or null result
        // leaves the grid as it was.
        if (result == true)
        {
            await RefreshThroughState();
        }
    }

    private async Task OnVathmosDaykSave()
    {
        // The reload finishes before EditId is cleared, so the editor stays open until the fresh
        // rows arrive.
        await RefreshThroughState();
        EditId = null;
    }

    public override async Task LoadSubset()
    {
        Subset = await DaykHttpService.GetSubsetDaykErgazomenosVathmoiAsync(SubsetRequest);
    }
}
