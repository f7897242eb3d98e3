/*
 * Renders a card holding a Telerik grid of ProkatavoliDto rows for one ErgazomenosId, plus a
 * delete confirmation dialog and a modal that hosts ProkatavoliDetail. Two nullable ids drive the
 * UI. While IdToDelete has a value, the dialog is shown. While EditModelId has a value, the modal
 * is open, with 0 meaning create and any other value meaning edit that row. OnInitialized adds the
 * ErgazomenosId filter to InitialFilters, and the grid asks for rows through ReadItems. LoadSubset
 * fetches them through ProkatavoliHttpService. Deleting a row and closing the modal both call
 * ReloadGridData and then clear their id.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.WebAssembly.Http;
using FenraRo.AnthropinoDynamiko.DataModel;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Telerik.Blazor.Components;
using System.Net.Http.Json;
using System.Linq.Expressions;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Prokatavoles;

/// <summary>
/// Authorize restricts the page to authorized users, and Layout picks LayoutChooser as the layout
/// it renders inside.
/// </summary>
[Layout(typeof(LayoutChooser))]
[Authorize]
public class ProkatavolesList : BaseList<ProkatavoliDto>
{
    /// <summary>
    /// Read once in OnInitialized to build the filter, and passed on to ProkatavoliDetail on every
    /// render. A later change updates the detail but not the filter, because OnInitialized runs
    /// only once per instance.
    /// </summary>
    [Parameter]
    public int ErgazomenosId { get; set; }

    [Inject]
    public ProkatavoliHttpService ProkatavoliHttpService { get; set; }

    /// <summary>
    /// Null hides the confirmation dialog. The trash button sets it, and cancel or
    /// DeleteProkatavoli clears it.
    /// </summary>
    public int? IdToDelete { get; set; } = null;

    /// <summary>
    /// Null keeps the modal closed, 0 opens it for a new record, and any other value opens it for
    /// the row with that Id.
    /// </summary>
    public int? EditModelId { get; set; } = null;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Used only for the currency format of Poso. In el-GR the decimal separator is a comma and
        // the symbol is the euro sign.
        var cultureInfo = CultureInfo.GetCultureInfo("el-GR");

        // The integers passed to the builders are Blazor sequence numbers used for diffing. Each
        // one must stay fixed to its source position and be unique within its builder, so new
        // output needs new numbers rather than shifted ones.
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder => titleBuilder.AddMarkupContent(2, "Προκαταβολές")));
        builder.CloseComponent();
        builder.AddMarkupContent(3, "\r\n\r\n");
        builder.OpenElement(4, "section");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "card m-0");
        builder.OpenElement(7, "div");
        builder.AddAttribute(8, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(9, "<h4 class=\"card-title\"><i class=\"fas fa-users mr-1\"></i> Προκαταβολές\r\n            </h4>\r\n            ");
        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "text-right");
        builder.OpenElement(12, "button");
        builder.AddAttribute(13, "type", "button");
        builder.AddAttribute(14, "class", "btn btn-outline-light btn-sm mb-0");
        // Setting 0 on click opens the modal in create mode on the next render.
        builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => EditModelId = 0));
        builder.AddMarkupContent(16, "<i class=\"fas fa-plus\"></i> Προσθήκη \r\n\t\t\t\t");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(17, "\r\n\r\n        ");
        builder.OpenElement(18, "div");
        builder.AddAttribute(19, "class", "card-body");
        builder.OpenComponent<EgLoader>(20);
        builder.AddAttribute(21, "IsLoading", IsLoading);
        builder.CloseComponent();
        builder.AddMarkupContent(22, "\r\n\t\t\t\t\t\r\n            ");
        builder.OpenComponent<TelerikGrid<ProkatavoliDto>>(23);
        // This turns off the grid's built-in loading overlay, so the EgLoader bound to IsLoading
        // above is the only indicator.
        builder.AddAttribute(24, "EnableLoaderContainer", false);
        builder.AddAttribute(25, "SelectionMode", GridSelectionMode.Multiple);
        builder.AddAttribute(26, "Resizable", true);
        builder.AddAttribute(27, "Pageable", true);
        builder.AddAttribute(28, "Sortable", true);
        builder.AddAttribute(29, "PageSize", SelectedPageSize);
        // With OnRead set, the grid takes no Data parameter and requests each page and sort
        // through ReadItems.
        builder.AddAttribute(30, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        builder.AddAttribute(31, "GridColumns", (RenderFragment)(columnsBuilder =>
        {
            columnsBuilder.OpenComponent<GridColumn>(32);
            columnsBuilder.AddAttribute(33, "Field", "ImerominiaProkatavolis");
            columnsBuilder.AddAttribute(34, "Title", "Ημ. Προκαταβολής");
            // context is the row object, and the cast expects every row to be a ProkatavoliDto.
            columnsBuilder.AddAttribute(35, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ProkatavoliDto;
                // In a custom format, "/" is replaced by the current culture's date separator, not
                // by el-GR's.
                templateBuilder.AddContent(36, item.ImerominiaProkatavolis.ToString("dd/MM/yyyy"));
            }));
            columnsBuilder.CloseComponent();
            columnsBuilder.AddMarkupContent(37, "\r\n                    ");
            columnsBuilder.OpenComponent<GridColumn>(38);
            columnsBuilder.AddAttribute(39, "Field", "Poso");
            columnsBuilder.AddAttribute(40, "Title", "Ποσό");
            columnsBuilder.AddAttribute(41, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ProkatavoliDto;
                templateBuilder.OpenElement(42, "div");
                templateBuilder.AddAttribute(43, "class", "text-right");
                // Uses el-GR explicitly, so the amount looks the same whatever the browser culture
                // is.
                templateBuilder.AddContent(44, string.Format(cultureInfo, "{0:C}", item.Poso));
                templateBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();
            columnsBuilder.AddMarkupContent(45, "\r\n                    ");
            columnsBuilder.OpenComponent<GridColumn>(46);
            columnsBuilder.AddAttribute(47, "Field", "YpologismosMisthodosiasPerigrafi");
            columnsBuilder.AddAttribute(48, "Title", "Υπολογισμός Μισθοδοσίας");
            columnsBuilder.AddAttribute(49, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = context as ProkatavoliDto;
                // Rows without a YpologismosMisthodosiasId leave this cell empty. Otherwise the
                // description is followed by a link icon that opens in a new tab.
                if (item.YpologismosMisthodosiasId.HasValue)
                {
                    templateBuilder.AddContent(50, item.YpologismosMisthodosiasPerigrafi);
                    templateBuilder.OpenElement(51, "a");
                    // The relative href is resolved against the page's base address. For example,
                    // id 7 gives m/ypologismoi-misthodosias/7.
                    templateBuilder.AddAttribute(52, "href", $"m/ypologismoi-misthodosias/{item.YpologismosMisthodosiasId}");
                    templateBuilder.AddAttribute(53, "target", "_blank");
                    templateBuilder.AddMarkupContent(54, "<i class=\"ml-1 fas fa-external-link-alt\"></i>");
                    templateBuilder.CloseElement();
                }
            }));
            columnsBuilder.CloseComponent();
            columnsBuilder.AddMarkupContent(55, "\r\n                    ");
            columnsBuilder.OpenComponent<GridColumn>(56);
            // Columns without a Template show the field value as the grid formats it.
            columnsBuilder.AddAttribute(57, "Field", "ErpParastastikoSeira");
            columnsBuilder.AddAttribute(58, "Title", "Σειρά Παραστατικού");
            columnsBuilder.CloseComponent();
            columnsBuilder.AddMarkupContent(59, "\r\n                    ");
            columnsBuilder.OpenComponent<GridColumn>(60);
            columnsBuilder.AddAttribute(61, "Field", "ErpParastastikoArithmos");
            columnsBuilder.AddAttribute(62, "Title", "Αριθμός Παραστατικού");
            columnsBuilder.CloseComponent();
            columnsBuilder.AddMarkupContent(63, "\r\n\t\t\t\t\t");
            columnsBuilder.OpenComponent<GridColumn>(64);
            // Field Id only anchors the column. The template ignores the value and draws edit and
            // delete buttons, with a fixed 150px width that cannot be resized.
            columnsBuilder.AddAttribute(65, "Field", "Id");
            columnsBuilder.AddAttribute(66, "Title", "Ενέργειες");
            columnsBuilder.AddAttribute(67, "Width", "150px");
            columnsBuilder.AddAttribute(68, "Resizable", false);
            columnsBuilder.AddAttribute(69, "Template", (RenderFragment<object>)(context => actionsBuilder =>
            {
                // Each lambda below captures this row's itm, so a click acts on the row it was
                // drawn in.
                var itm = context as ProkatavoliDto;
                actionsBuilder.OpenElement(70, "button");
                actionsBuilder.AddAttribute(71, "class", "my-0 btn btn-sm btn-outline-info");
                // Opens the modal in edit mode for this row's Id.
                actionsBuilder.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => EditModelId = itm.Id));
                actionsBuilder.AddMarkupContent(73, "<i class=\"fas fa-edit\"></i>");
                actionsBuilder.CloseElement();
                actionsBuilder.AddMarkupContent(74, "\r\n                            ");
                actionsBuilder.OpenElement(75, "button");
                actionsBuilder.AddAttribute(76, "class", "my-0 btn btn-sm btn-outline-danger");
                // Only marks the row for deletion. The actual delete waits for the dialog's
                // confirm.
                actionsBuilder.AddAttribute(77, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => IdToDelete = itm.Id));
                actionsBuilder.AddMarkupContent(78, "<i class=\"fas fa-trash-alt\"></i>");
                actionsBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();
        }));
        // Stores the grid instance in Grid. Blazor requires the capture after all of the
        // component's attributes and before CloseComponent.
        builder.AddComponentReferenceCapture(79, value => Grid = (TelerikGrid<ProkatavoliDto>)value);
        builder.CloseComponent();
        builder.AddMarkupContent(80, "\r\n            ");
        builder.OpenComponent<EgMultiToggleButton>(81);
        builder.AddAttribute(82, "Data", AvailablePageSizes);
        builder.AddAttribute(83, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // The grid's PageSize is bound to SelectedPageSize, and selections here go to
        // PageSizeChanged.
        builder.AddAttribute(84, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, PageSizeChanged));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(85, "\r\n\r\n");
        builder.OpenComponent<ConfirmationDialog>(86);
        // Visible follows IdToDelete, so setting or clearing that id is what shows or hides the
        // dialog.
        builder.AddAttribute(87, "OnConfirm", EventCallback.Factory.Create(this, DeleteProkatavoli));
        builder.AddAttribute(88, "Visible", IdToDelete.HasValue);
        // Cancel only clears the id, which hides the dialog without touching data.
        builder.AddAttribute(89, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
        builder.AddAttribute(90, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Προκαταβολή;");
        builder.AddAttribute(91, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
        builder.AddMarkupContent(92, "\r\n\r\n");
        builder.OpenComponent<Modal>(93);
        builder.AddAttribute(94, "WindowSize", "lg");
        // Null and 0 both give the create title, and any other id gives the edit title.
        builder.AddAttribute(95, "Title", EditModelId is null || EditModelId == 0 ? "Δημιουργία Προκαταβολής" : "Επεξεργασία Προκαταβολής");
        builder.AddAttribute(96, "IsOpen", EditModelId.HasValue);
        // The bool that the modal passes is ignored. Any close clears EditModelId and reloads the
        // grid.
        builder.AddAttribute(97, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnProkatavoliModalClose));
        builder.AddAttribute(98, "ChildContent", (RenderFragment)(detailBuilder =>
        {
            detailBuilder.OpenComponent<ProkatavoliDetail>(99);
            // Passes 0 when creating, so ProkatavoliDetail receives the same create/edit signal as
            // the modal title.
            detailBuilder.AddAttribute(100, "ProkatavoliId", EditModelId.Value);
            detailBuilder.AddAttribute(101, "ErgazomenosId", ErgazomenosId);
            detailBuilder.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Runs before the first render, so the filter is already in InitialFilters when the grid first
    /// reads. For example, id 42 becomes the string "42".
    /// </summary>
    protected override void OnInitialized()
    {
        InitialFilters.Add(new PropertyFilter(nameof(ProkatavoliDto.ErgazomenosId), ErgazomenosId.ToString()));
    }

    /// <summary>
    /// Overrides the base list's loader. It sends the current SubsetRequest to the "GetListSubset"
    /// operation and stores the result in Subset.
    /// </summary>
    public override async Task LoadSubset()
    {
        Subset = await ProkatavoliHttpService.GetSubset<ProkatavoliDto>(SubsetRequest, "GetListSubset");
    }

    public async Task DeleteProkatavoli()
    {
        // A null id skips the server call, but the grid still reloads and the id is cleared.
        if (IdToDelete is not null)
        {
            // If Delete throws, the reload and the clearing below are skipped, and IdToDelete
            // stays set, so the dialog stays visible.
            await ProkatavoliHttpService.Delete(IdToDelete.Value);
        }
        ReloadGridData();
        // Cleared last, so the dialog hides on the render that follows the delete.
        IdToDelete = null;
    }

    public void OnProkatavoliModalClose()
    {
        // Clearing the id closes the modal and removes ProkatavoliDetail. The reload then shows
        // any row created or edited in it.
        EditModelId = null;
        ReloadGridData();
    }
}
