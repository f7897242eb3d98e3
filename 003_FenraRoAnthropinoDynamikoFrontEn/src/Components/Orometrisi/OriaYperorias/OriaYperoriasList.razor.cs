/*
 * Shows a filterable, pageable list of employees' overtime limits, with a way to create, edit or
 * delete an entry. The render tree is built by hand rather than from markup. Each filter input
 * passes its new value to the inherited OnFilterChanged, and the grid asks for rows through the
 * inherited ReadItems. LoadSubset fetches the rows from OrometrisiHttpService using the current
 * SubsetRequest. Deleting takes two steps: a row's trash button stores its id in IdToDelete, which
 * makes the confirmation dialog visible, and confirming then runs DeleteRow.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using System.Linq;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.DataModel;
using Telerik.Blazor;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi.OriaYperorias
{
    /// <summary>
    /// The page is open only to authorized users and its layout comes from LayoutChooser; the edit
    /// page is reached as /OriaYperorias/{id}, with id 0 used for creating a new entry.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/OriaYperorias")]
    public class OriaYperoriasList : BaseList<ErgazomenosOrioYperoriasDto>
    {
        /// <summary>
        /// Injected HTTP client used both to fetch the list (LoadSubset) and to delete an entry
        /// (DeleteRow).
        /// </summary>
        [Inject] public OrometrisiHttpService OrometrisiHttpService { get; set; }
        /// <summary>
        /// Null means no deletion is pending. A row's trash button sets it, and both the dialog's
        /// cancel and DeleteRow clear it; its HasValue drives the dialog's Visible attribute on
        /// every render.
        /// </summary>
        public int? IdToDelete { get; set; }

        /// <summary>
        /// Sequence numbers are fixed literals that Blazor uses to diff renders, so each must stay
        /// unique within its builder and must not change between renders. New elements need fresh
        /// numbers rather than renumbering the existing ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Όρια Υπερωρίας");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(8, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n        ");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-body");
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "row");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "form-group col-md");
            builder.AddMarkupContent(15, "<label>Επώνυμο</label>\r\n                    ");
            builder.OpenElement(16, "input");
            builder.AddAttribute(17, "class", "form-control");
            // The value is read back from SubsetRequest on each render, so the box keeps showing
            // the active filter after the grid reloads.
            builder.AddAttribute(18, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "Eponimo", true));
            builder.AddAttribute(19, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
            {
                // A cleared box sends an empty string, and a missing value is passed on as null;
                // either way the filter is handed to OnFilterChanged with the name Eponimo.
                await OnFilterChanged(new PropertyFilter("Eponimo", e?.Value?.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(20, "\r\n                ");

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "form-group col-md");
            builder.AddMarkupContent(23, "<label>Όνομα</label>\r\n                    ");
            builder.OpenElement(24, "input");
            builder.AddAttribute(25, "class", "form-control");
            builder.AddAttribute(26, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "Onoma", true));
            builder.AddAttribute(27, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e =>
            {
                await OnFilterChanged(new PropertyFilter("Onoma", e?.Value?.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(28, "\r\n                ");

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "form-group col-md");
            builder.AddMarkupContent(31, "<label>Ημ. Από</label>\r\n                    ");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(32);
            builder.AddAttribute(33, "Class", "form-control");
            // The picker shows whatever filter value for Apo is currently stored in SubsetRequest,
            // read as a nullable date.
            builder.AddAttribute(34, "Value", FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "Apo", true));
            builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, async e =>
            {
                // The date goes into the filter as text with two-digit day, two-digit month and
                // four-digit year. In .NET custom formats the slash is the current culture's date
                // separator, so the exact text depends on culture. Clearing the picker gives null,
                // so the filter is sent with a null value.
                await OnFilterChanged(new PropertyFilter("Apo", e?.ToString("dd/MM/yyyy")));
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n                ");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "form-group col-md");
            builder.AddMarkupContent(39, "<label>Ημ. Έως</label>\r\n                    ");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(40);
            builder.AddAttribute(41, "Class", "form-control");
            builder.AddAttribute(42, "Value", FilterHelper.GetFilterSingle<DateTime?>(SubsetRequest, "Eos", true));
            builder.AddAttribute(43, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, async e =>
            {
                // Same conversion as the Apo filter, applied to the upper date bound Eos.
                await OnFilterChanged(new PropertyFilter("Eos", e?.ToString("dd/MM/yyyy")));
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(44, "\r\n    ");

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "card-header gradient-header text-light d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(47, "<h4 class=\"card-title d-flex align-items-center justify-content-start mb-0\"><i class=\"fas fa-sort-amount-up mr-1\"></i> Όρια Υπερωριών\r\n        </h4>\r\n        ");
            builder.OpenComponent<NavLink>(48);
            builder.AddAttribute(49, "class", "btn btn-outline-light btn-sm my-auto");
            // Id 0 in the same route the edit links use opens the form for a new entry.
            builder.AddAttribute(50, "href", "/OriaYperorias/0");
            builder.AddAttribute(51, "ChildContent", (RenderFragment)(linkBuilder =>
            {
                linkBuilder.AddMarkupContent(52, "<i class=\"fas fa-plus mr-1\"></i> Δημιουργία\r\n        ");
            }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(53, "\r\n    ");

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "card-body");
            builder.OpenComponent<TelerikGrid<ErgazomenosOrioYperoriasDto>>(56);
            builder.AddAttribute(57, "Pageable", true);
            builder.AddAttribute(58, "Sortable", true);
            builder.AddAttribute(59, "Resizable", true);
            // The page size comes from the inherited state and is changed through the toggle below
            // via PageSizeChanged.
            builder.AddAttribute(60, "PageSize", SelectedPageSize);
            // The grid holds no data of its own; whenever it needs rows (paging, sorting) it
            // raises OnRead, which is handled by the inherited ReadItems.
            builder.AddAttribute(61, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(62, "SelectionMode", GridSelectionMode.Single);
            builder.AddAttribute(63, "SortMode", SortMode.Multiple);
            builder.AddAttribute(64, "GridColumns", (RenderFragment)BuildGridColumns);
            // Keeps the rendered grid instance in Grid after each render so inherited code can
            // reach it.
            builder.AddComponentReferenceCapture(110, value =>
            {
                Grid = (TelerikGrid<ErgazomenosOrioYperoriasDto>)value;
            });
            builder.CloseComponent();
            builder.AddMarkupContent(111, "\r\n        ");
            builder.OpenComponent<EgMultiToggleButton>(112);
            builder.AddAttribute(113, "Data", AvailablePageSizes);
            builder.AddAttribute(114, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(115, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps =>
            {
                await PageSizeChanged(ps);
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(116, "\r\n\r\n");

            builder.OpenComponent<ConfirmationDialog>(117);
            builder.AddAttribute(118, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
            // Because visibility is recomputed from IdToDelete on each render, setting or clearing
            // that id is all it takes to open or close the dialog.
            builder.AddAttribute(119, "Visible", IdToDelete.HasValue);
            // Cancelling only drops the pending id; nothing is sent to the server.
            builder.AddAttribute(120, "OnCancel", EventCallback.Factory.Create(this, (object _) =>
            {
                IdToDelete = null;
            }));
            builder.AddAttribute(121, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το Όριο Υπερωρίας του Εργαζομένου;");
            builder.AddAttribute(122, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Supplies the grid's GridColumns fragment. Its sequence numbers belong to this separate
        /// builder.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(65);
            columns.AddAttribute(66, "Title", "Εργαζόμενος");
            // The column is bound to Id, so sort requests for it carry Id, while its template
            // shows surname and first name.
            columns.AddAttribute(67, "Field", "Id");
            columns.AddAttribute(68, "Width", "300px");
            columns.AddAttribute(69, "Template", new RenderFragment<object>(context => cell =>
            {
                // The cast uses as, so the template assumes every row object is an
                // ErgazomenosOrioYperoriasDto; any other type would make item null and the next
                // lines throw.
                var item = context as ErgazomenosOrioYperoriasDto;
                cell.OpenElement(70, "span");
                cell.AddContent(71, item.Eponimo);
                cell.AddContent(72, " ");
                cell.AddContent(73, item.Onoma);
                cell.CloseElement();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(74, "\r\n                ");

            columns.OpenComponent<GridColumn>(75);
            columns.AddAttribute(76, "Title", "ΑΦΜ");
            columns.AddAttribute(77, "Field", "Afm");
            columns.AddAttribute(78, "Width", "200px");
            columns.CloseComponent();
            columns.AddMarkupContent(79, "\r\n                ");

            columns.OpenComponent<GridColumn>(80);
            columns.AddAttribute(81, "Title", "Ημ/νία Από");
            columns.AddAttribute(82, "Field", "Apo");
            columns.AddAttribute(83, "Width", "200px");
            columns.AddAttribute(84, "Template", new RenderFragment<object>(context => cell =>
            {
                // Uses the same day/month/year pattern as the date filters.
                cell.AddContent(85, (context as ErgazomenosOrioYperoriasDto).Apo.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(86, "\r\n                ");

            columns.OpenComponent<GridColumn>(87);
            columns.AddAttribute(88, "Title", "Ημ/νία Εώς");
            columns.AddAttribute(89, "Field", "Eos");
            columns.AddAttribute(90, "Width", "200px");
            columns.AddAttribute(91, "Template", new RenderFragment<object>(context => cell =>
            {
                cell.AddContent(92, (context as ErgazomenosOrioYperoriasDto).Eos.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(93, "\r\n                ");

            columns.OpenComponent<GridColumn>(94);
            columns.AddAttribute(95, "Title", "Ενέργειες");
            columns.AddAttribute(96, "Width", "80px");
            // Being locked keeps the action buttons in view during horizontal scrolling, and the
            // column's width cannot be changed.
            columns.AddAttribute(97, "Locked", true);
            columns.AddAttribute(98, "Resizable", false);
            columns.AddAttribute(99, "Template", new RenderFragment<object>(context => cell =>
            {
                var item = context as ErgazomenosOrioYperoriasDto;
                cell.OpenComponent<NavLink>(100);
                cell.AddAttribute(101, "class", "my-0 btn btn-sm btn-outline-info");
                // Each row links to the edit page for its own Id.
                cell.AddAttribute(102, "href", $"/OriaYperorias/{item.Id}");
                cell.AddAttribute(103, "ChildContent", (RenderFragment)(linkBuilder =>
                {
                    linkBuilder.AddMarkupContent(104, "<i class=\"fas fa-edit\"></i>");
                }));
                cell.CloseComponent();
                cell.AddMarkupContent(105, "\r\n                        ");
                cell.OpenElement(106, "button");
                cell.AddAttribute(107, "class", "my-0 btn btn-sm btn-outline-danger");
                // The click only records which row to delete. The lambda captures this row's item,
                // so each button stores its own id, and the actual deletion waits for the dialog.
                cell.AddAttribute(108, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) =>
                {
                    IdToDelete = item.Id;
                }));
                cell.AddMarkupContent(109, "<i class=\"fas fa-trash-alt\"></i>");
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }

        /// <summary>
        /// Replaces Subset with whatever the service returns for the current SubsetRequest, which
        /// carries the filters set above along with paging and sorting.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await OrometrisiHttpService.GetSubsetOriaYperorias(SubsetRequest);
        }

        public async Task DeleteRow()
        {
            // Guards against a confirm arriving with no pending id; in that case nothing is
            // deleted, but the id is still cleared and the grid reloaded.
            if (IdToDelete != null)
                await OrometrisiHttpService.DeleteOrioYperorias(IdToDelete.Value);

            // If the delete call throws, this line and the reload are skipped, so IdToDelete stays
            // set and the dialog remains open.
            IdToDelete = null;
            // Runs only after the awaited delete has completed, so the reload happens once the
            // server call has finished.
            ReloadGridData();
        }
    }
}
