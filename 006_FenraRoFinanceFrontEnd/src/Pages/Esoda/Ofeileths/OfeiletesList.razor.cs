/*
 * Renders a list page of Ofeilethes records: a page title, an EgListViewer grid backed by
 * OfeiletesHttpService, and two modal TelerikWindow dialogs. One dialog shows OfeilethsDetail for
 * a single record and the other shows MergeOfeiletes for the current selection. The page is built
 * by hand in BuildRenderTree, and BuildGridColumns supplies the grid's columns as a fragment.
 * State is shared through fields: a row's edit button sets SelectedItemId and IsCreateModalOpen,
 * the Sinxoneusi menu entry sets IsMergeModalOpen, and the grid writes its selection back into
 * SelectedItems. ListViewer is captured during rendering, and the delete and merge paths use it to
 * reload the rows.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.MergeOfeiletes;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Web.Extensions.Head;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths;

[Authorize]
[Layout(typeof(MainLayout))]
[Route("/esoda/ofeiletes")]
public class OfeiletesList : BaseEntityComponentList<OfeilethsDto>
{
    /// <summary>
    /// Read by the merge window's Visible condition. The Sinxoneusi menu entry sets it, and both of
    /// that window's close callbacks clear it.
    /// </summary>
    public bool                   IsMergeModalOpen { get; set; }

    /// <summary>
    /// The same service instance loads the grid (passed to EgListViewer as HttpService) and serves
    /// the single and mass delete calls below.
    /// </summary>
    [Inject] 
    public OfeiletesHttpService OfeiletesHttpSrv { get; set; }

    /// <summary>
    /// Dispatches on the clicked entry's SectionId, compared against OfeiletesLeitourgiesMenuEnum
    /// values cast to int. A null item or an id with no matching case does nothing except trigger
    /// the re-render at the end.
    /// </summary>
    private async Task OnLeitourgiesMenuItemClicked(MenuItem? item)
    {
        if (item != null)
        {
            switch (item.SectionId)
            {
                // Diagrafi, Arsi and Kepyo all show the same informational toast and change no
                // state.
                case (int)OfeiletesLeitourgiesMenuEnum.Diagrafi:
                ToasterSrv.Info("Η λειτουργία δεν είναι διαθέσιμη στην παρούσα έκδοση");
                break;

                // Συγχώνευση οφειλετών
                case (int)OfeiletesLeitourgiesMenuEnum.Sinxoneusi:
                    // This only sets the flag. The merge window also requires a non-empty
                    // SelectedItems, so with nothing selected the window stays hidden.
                    IsMergeModalOpen = true;
                    break;

                case (int)OfeiletesLeitourgiesMenuEnum.Arsi:
                    ToasterSrv.Info("Η λειτουργία δεν είναι διαθέσιμη στην παρούσα έκδοση");
                    break;

                case (int)OfeiletesLeitourgiesMenuEnum.Kepyo:
                    ToasterSrv.Info("Η λειτουργία δεν είναι διαθέσιμη στην παρούσα έκδοση");
                    break;
            }
        }
        // Runs for every call, including a null item, so a flag set above shows up in the next
        // render.
        StateHasChanged();
    }

    /// <summary>
    /// Same dispatch pattern as the operations menu, but SectionId is matched against TiposEggrafou
    /// values. Both known entries only show an informational toast.
    /// </summary>
    private async Task OnEktyposeisMenuItemClicked(MenuItem? item) 
    {
        if (item != null)
        {
            switch (item.SectionId)
            {
                case (int)TiposEggrafou.AtokimikiEidopoiisiOfeileth:
                ToasterSrv.Info("Η λειτουργία δεν έχει υλοποιηθεί στην παρούσα έκδοση");
                break;

                case (int)TiposEggrafou.Esoda_KiniseisOfeiletiByXreosi:
                    ToasterSrv.Info("Η λειτουργία δεν έχει υλοποιηθεί στην παρούσα έκδοση");
                    break;
            }
        }
        StateHasChanged();
    }

    /// <summary>
    /// Asks for confirmation first, and a declined dialog makes no server call. On success the grid
    /// reloads its rows through ListViewer, and the current selection is left as it is.
    /// </summary>
    protected async Task OnDelete(long id)
    {
        if (await Dialogs.ConfirmAsync("Ο οφειλέτης πρόκειται να διαγραφεί. Είστε σίγουροι;", "Διαγραφή"))
        {
            var resp = await OfeiletesHttpSrv.Delete(id);
            if (resp.StatusCode == MethodStatusCode.Success)
            {
                // ListViewer is the instance captured by the reference capture in BuildRenderTree.
                await ListViewer.LoadSubset();
            }
            else
            {
                ToasterSrv.Error(resp.Message);
            }
        }
    }

    protected async Task OnMassDelete()
    {
        if (await Dialogs.ConfirmAsync("Οι επιλεγμένοι οφειλέτες πρόκειται να διαγραφούν. Είστε σίγουροι;", "Διαγραφή"))
        {
            // Builds a comma-separated id list, for example ids 5, 12 and 40 give "5,12,40,"
            // before the trailing comma is trimmed to "5,12,40". With an empty selection the
            // string sent is empty.
            string ids = "";
            foreach (var item in SelectedItems)
            {
                ids += item.Id + ",";
            }

            // As with single delete, on success the selection is cleared and the grid is reloaded;
            // otherwise the server message is shown.
            var resp = await OfeiletesHttpSrv.MassDelete(ids.TrimEnd(','));
            if (resp.StatusCode == MethodStatusCode.Success)
            {
                SelectedItems = new List<OfeilethsDto>();
                await ListViewer.LoadSubset();
            }
            else
            {
                ToasterSrv.Error(resp.Message);
            }
        }
    }

    /// <summary>
    /// The integer arguments are the render-tree sequence numbers Blazor uses to diff successive
    /// renders. Each one is tied to its call site, and the numbers are unique across this file,
    /// including the nested fragments and the column fragment.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The Title component from the Head extensions sets the document title for this page.
        builder.OpenComponent<Title>(0);
        builder.AddComponentParameter(1, "Value", "Οφειλέτες Εσόδων - Οικονομική");
        builder.CloseComponent();

        builder.OpenComponent<EgListViewer<OfeilethsDto>>(3);
        builder.AddComponentParameter(4, "Title", "Οφειλέτες");
        builder.AddComponentParameter(5, "GridId", nameof(OfeiletesList));
        builder.AddComponentParameter(6, "ViewId", nameof(OfeiletesList));
        builder.AddComponentParameter(7, "HttpService", OfeiletesHttpSrv);
        builder.AddComponentParameter(8, "GridSelectionMode", GridSelectionMode.Multiple);
        builder.AddComponentParameter(9, "OpenCreateModal", new Func<bool, Task>(OpenCreateModal));
        builder.AddComponentParameter(10, "OnEktyposeisMenuItemClicked", new Func<MenuItem, Task>(OnEktyposeisMenuItemClicked));
        builder.AddComponentParameter(11, "OnLeitourgiesMenuItemClicked", new Func<MenuItem, Task>(OnLeitourgiesMenuItemClicked));
        // SelectedItems and SelectedItemsChanged form a two-way binding. The grid receives the
        // current selection, and its change callback writes the new selection back into
        // SelectedItems, which the mass delete and merge window read.
        builder.AddComponentParameter(12, "SelectedItems", SelectedItems);
        builder.AddComponentParameter(13, "SelectedItemsChanged",
            EventCallback.Factory.Create<IEnumerable<OfeilethsDto>>(this, (IEnumerable<OfeilethsDto> value) => { SelectedItems = value; }));
        builder.AddAttribute(14, "GridColumnsFragment", (RenderFragment)BuildGridColumns);
        // Stores the rendered EgListViewer instance in ListViewer. Reloads and Grid?.Rebind in
        // this file go through this reference.
        builder.AddComponentReferenceCapture(92, value => ListViewer = (EgListViewer<OfeilethsDto>)value);
        builder.CloseComponent();

        // Create Modal
        builder.OpenComponent<TelerikWindow>(94);
        builder.AddComponentParameter(95, "Modal", true);
        // The window shows only when the flag is set and an id is chosen. The row edit button sets
        // both together.
        builder.AddComponentParameter(96, "Visible", IsCreateModalOpen && SelectedItemId != null);
        builder.AddComponentParameter(97, "Width", "95%");
        builder.AddComponentParameter(98, "Height", "95%");
        builder.AddComponentParameter(99, "Draggable", false);
        builder.AddAttribute(100, "WindowTitle", (RenderFragment)(title =>
        {
            title.AddMarkupContent(101, "<strong>Δημιουργία/Προβολή Οφειλέτη</strong>");
        }));
        builder.AddAttribute(102, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(103, "div");
            content.AddAttribute(104, "style", "min-height: 200px;");
            content.OpenComponent<OfeilethsDetail>(105);
            // The null-forgiving Value depends on SelectedItemId being set whenever this content
            // is rendered. That pairing comes from the Visible condition above.
            content.AddComponentParameter(106, "OfeilethsId", SelectedItemId!.Value);
            content.AddComponentParameter(107, "InModal", true);
            // Closing clears both the flag and the id. Either one alone would keep the window
            // condition consistent, but clearing both avoids a stale id on the next open. The grid
            // reads its rows again, so a debtor saved or deleted in the window shows in the list.
            content.AddComponentParameter(108, "CloseModal", EventCallback.Factory.Create<bool>(this, () => { IsCreateModalOpen = false; SelectedItemId = null; ListViewer.Grid?.Rebind(); StateHasChanged(); }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.AddAttribute(109, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(110);
            actions.AddComponentParameter(111, "Name", "Close");
            // The window's own Close action repeats the same reset and rebind as the detail
            // component's CloseModal callback, so both ways of closing leave the same state.
            actions.AddComponentParameter(112, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsCreateModalOpen = false; SelectedItemId = null; ListViewer.Grid?.Rebind(); StateHasChanged(); }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();

        // Merge Modal
        builder.OpenComponent<TelerikWindow>(114);
        builder.AddComponentParameter(115, "Modal", true);
        // Requires both the flag and at least one selected row.
        builder.AddComponentParameter(116, "Visible", IsMergeModalOpen && SelectedItems.Any());
        builder.AddComponentParameter(117, "Width", "80vw");
        builder.AddComponentParameter(118, "Draggable", false);
        builder.AddAttribute(119, "WindowTitle", (RenderFragment)(title =>
        {
            title.AddMarkupContent(120, "<strong>Συγχώνευση Οφειλετών</strong>");
        }));
        builder.AddAttribute(121, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(122, "div");
            content.AddAttribute(123, "style", "min-height: 200px;");
            content.OpenComponent<MergeOfeiletes.MergeOfeiletes>(124);
            content.AddComponentParameter(125, "SelectedOfeiletes", SelectedItems);
            // Closing the merge window only clears the flag. Reloading the rows is left to the
            // separate ReloadData callback below.
            content.AddComponentParameter(126, "CloseModal", EventCallback.Factory.Create<bool>(this, () => { IsMergeModalOpen = false; StateHasChanged(); }));
            // MergeOfeiletes triggers this to make the grid load its rows again after it has
            // changed data.
            content.AddComponentParameter(127, "ReloadData", EventCallback.Factory.Create<bool>(this, async () => { await ListViewer.LoadSubset(); }));
            content.CloseComponent();
            content.CloseElement();
        }));
        builder.AddAttribute(128, "WindowActions", (RenderFragment)(actions =>
        {
            actions.OpenComponent<WindowAction>(129);
            actions.AddComponentParameter(130, "Name", "Close");
            actions.AddComponentParameter(131, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsMergeModalOpen = false; StateHasChanged(); }));
            actions.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Adds the GridColumn components into the fragment passed to EgListViewer as
    /// GridColumnsFragment. Three cell templates are defined first and attached to their columns by
    /// the Template attribute.
    /// </summary>
    private void BuildGridColumns(RenderTreeBuilder columns)
    {
        // Each template receives the row as object and casts it to OfeilethsDto. This column
        // renders the Id as a link to the record's own page, opened in a new tab.
        RenderFragment<object> idTemplate = item => cell =>
        {
            OfeilethsDto ofeil = item as OfeilethsDto;
            cell.OpenElement(21, "a");
            cell.AddAttribute(22, "href", $"/esoda/ofeiletes/{ofeil.Id}");
            cell.AddAttribute(23, "target", "_blank");
            cell.AddAttribute(24, "style", "color:blue");
            cell.AddContent(25, ofeil.Id);
            cell.CloseElement();
        };

        RenderFragment<object> phoneTemplate = item => cell =>
        {
            OfeilethsDto ofeilef = item as OfeilethsDto;
            cell.OpenElement(64, "div");
            cell.AddAttribute(65, "class", "d-flex flex-column");
            // Each non-empty number gets its own row with an icon: the landline first, then the
            // mobile. If both are empty, the cell holds only the empty outer div.
            if (!string.IsNullOrEmpty(ofeilef.Tilefono))
            {
                cell.OpenElement(66, "div");
                cell.AddAttribute(67, "class", "p-2");
                cell.AddMarkupContent(68, "<i class=\"fa fa-phone pr-2\"></i> ");
                cell.AddContent(69, ofeilef.Tilefono);
                cell.CloseElement();
            }
            if (!string.IsNullOrEmpty(ofeilef.TilefonoKinito))
            {
                cell.OpenElement(70, "div");
                cell.AddAttribute(71, "class", "p-2");
                cell.AddMarkupContent(72, "<i class=\"fa fa-mobile pr-2\"></i> ");
                cell.AddContent(73, ofeilef.TilefonoKinito);
                cell.CloseElement();
            }
            cell.CloseElement();
        };

        RenderFragment<object> actionsTemplate = item => cell =>
        {
            OfeilethsDto ofeil = item as OfeilethsDto;
            cell.OpenElement(83, "div");
            cell.AddAttribute(84, "class", "btn-group");
            cell.AddAttribute(85, "role", "group");
            cell.AddAttribute(86, "aria-label", "Basic example");
            cell.OpenElement(87, "button");
            cell.AddAttribute(88, "class", "btn btn-sm btn-primary m-0 mr-1");
            cell.AddAttribute(89, "type", "button");
            // Sets the two fields that together satisfy the create window's Visible condition,
            // then re-renders so the window opens with OfeilethsDetail for this row's Id.
            cell.AddAttribute(90, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { SelectedItemId = ofeil.Id; IsCreateModalOpen = true; StateHasChanged(); }));
            cell.AddMarkupContent(91, "<i class=\"fa-solid fa-pen-to-square fa-fw\"></i>");
            cell.CloseElement();
            cell.CloseElement();
        };

        columns.OpenComponent<GridColumn>(15);
        columns.AddComponentParameter(16, "Title", "Α/Α");
        columns.AddComponentParameter(17, "Field", "Id");
        columns.AddComponentParameter(18, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Right);
        columns.AddComponentParameter(19, "Width", "100px");
        columns.AddAttribute(20, "Template", idTemplate);
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(27);
        columns.AddComponentParameter(28, "Title", "Κωδικός");
        columns.AddComponentParameter(29, "Field", "Kodikos");
        columns.AddComponentParameter(30, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Left);
        columns.AddComponentParameter(31, "Width", "100px");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(33);
        columns.AddComponentParameter(34, "Title", "Επωνυμία");
        columns.AddComponentParameter(35, "Field", "Eponymia");
        columns.AddComponentParameter(36, "Width", "300px");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(38);
        columns.AddComponentParameter(39, "Title", "Α.Φ.Μ.");
        columns.AddComponentParameter(40, "Field", "AFM");
        columns.AddComponentParameter(41, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Left);
        columns.AddComponentParameter(42, "Width", "100px");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(44);
        columns.AddComponentParameter(45, "Title", "Δ.Ο.Υ.");
        columns.AddComponentParameter(46, "Field", "DoyPerigrafi");
        columns.AddComponentParameter(47, "Width", "150px");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(49);
        columns.AddComponentParameter(50, "Title", "Διεύθυνση");
        columns.AddComponentParameter(51, "Field", "Diefthinsi");
        columns.AddComponentParameter(52, "Width", "120px");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(54);
        columns.AddComponentParameter(55, "Title", "Email");
        columns.AddComponentParameter(56, "Field", "Email");
        columns.AddComponentParameter(57, "Width", "120px");
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(59);
        columns.AddComponentParameter(60, "Title", "Τηλέφωνο");
        columns.AddComponentParameter(61, "Field", "Tilefono");
        columns.AddComponentParameter(62, "Width", "120px");
        columns.AddAttribute(63, "Template", phoneTemplate);
        columns.CloseComponent();

        // The actions column has no title or field. It is locked in place, kept out of the column
        // menu and the column chooser, and cannot be reordered, so the edit button stays available
        // on every row.
        columns.OpenComponent<GridColumn>(75);
        columns.AddComponentParameter(76, "TextAlign", (ColumnTextAlign?)ColumnTextAlign.Left);
        columns.AddComponentParameter(77, "Width", "100px");
        columns.AddComponentParameter(78, "Locked", true);
        columns.AddComponentParameter(79, "ShowColumnMenu", false);
        columns.AddComponentParameter(80, "Reorderable", false);
        columns.AddComponentParameter(81, "VisibleInColumnChooser", false);
        columns.AddAttribute(82, "Template", actionsTemplate);
        columns.CloseComponent();
    }
}
