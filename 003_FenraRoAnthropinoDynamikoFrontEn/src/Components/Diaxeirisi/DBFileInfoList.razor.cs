/*
 * Lists database file records in a paged, sortable Telerik grid, with a link to create one and
 * per-row edit and delete actions. The inherited list machinery supplies paging state and a grid
 * read handler, and this class fills in LoadSubset, which fetches a subset through the injected
 * HTTP service. Deletion takes two steps: a row's trash button stores its Id in IdToDelete, which
 * makes the confirmation dialog visible. Confirming calls the service's Delete, clears the Id and
 * reloads the grid, while cancelling only clears the Id.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// Only authenticated users can reach this page, which is served at /Diaxeirisi/DBFileInfos and
    /// rendered inside the layout that LayoutChooser supplies.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/DBFileInfos")]
    
    public class DbfileinfoList : BaseList<DBFileInfoDto>
    {

        [Inject]
        public DBFileInfoHttpService DBFileInfoHttpService { get; set; }

        /// <summary>
        /// Holds the row awaiting delete confirmation; null means no delete is pending, and the
        /// dialog's visibility is derived from whether it has a value.
        /// </summary>
        public int? IdToDelete { get; set; }


        /// <summary>
        /// Replaces the inherited Subset with the service's result for the current SubsetRequest,
        /// so the request must be set before this runs.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await DBFileInfoHttpService.GetFullSubset(SubsetRequest);
        }

        async Task DeleteDBFileInfo()
        {
            // Guards against a confirm arriving when nothing is pending, so Delete is never called
            // without an Id.
            if (IdToDelete != null)
            {
                await DBFileInfoHttpService.Delete(IdToDelete.Value);
                // Clearing the Id before the reload hides the dialog on the next render, because
                // Visible is bound to IdToDelete.HasValue.
                IdToDelete = null;
                ReloadGridData();
            }
        }

        /// <summary>
        /// The integer sequence numbers let Blazor match frames between renders, so each must stay
        /// fixed for its position and must not be reused. The numbering continues across
        /// RenderGridColumns (29–42) and RenderActions (43–52) and then resumes at 53.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Αρχεία Βάσης")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "card");
            builder.AddMarkupContent(6, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-file-signature mr-1\"></i>Αρχεία Βάσης</h4></div>\r\n\r\n    ");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card-body");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.OpenElement(11, "div");
            builder.OpenComponent<NavLink>(12);
            builder.AddAttribute(13, "class", "btn btn-sm btn-outline-light my-auto ml-1");
            builder.AddAttribute(14, "href", "/Diaxeirisi/DBFileInfos/Create");
            builder.AddAttribute(15, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(16, " Δημιουργία ")));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(17, "\r\n        ");
            builder.OpenComponent<EgLoader>(18);
            builder.AddAttribute(19, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.AddMarkupContent(20, "\r\n        ");
            builder.OpenComponent<TelerikGrid<DBFileInfoDto>>(21);
            // The grid's own loading overlay is turned off, and loading is shown by the EgLoader
            // above, which is bound to IsLoading.
            builder.AddAttribute(22, "EnableLoaderContainer", false);
            // Each time the grid needs data for paging or sorting, it calls the inherited
            // ReadItems handler.
            builder.AddAttribute(23, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(24, "Pageable", true);
            builder.AddAttribute(25, "Sortable", true);
            builder.AddAttribute(26, "Resizable", true);
            builder.AddAttribute(27, "PageSize", SelectedPageSize);
            builder.AddAttribute(28, "GridColumns", (RenderFragment)RenderGridColumns);
            // Stores the rendered grid instance in the inherited Grid property so that base-class
            // code can act on it after it has rendered.
            builder.AddComponentReferenceCapture(53, grid => Grid = (TelerikGrid<DBFileInfoDto>)grid);
            builder.CloseComponent();

            builder.AddMarkupContent(54, "\r\n        ");
            builder.OpenComponent<EgMultiToggleButton>(55);
            builder.AddAttribute(56, "Data", AvailablePageSizes);
            builder.AddAttribute(57, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            // Choosing a page size in the toggle passes the selection to the inherited
            // PageSizeChanged method.
            builder.AddAttribute(58, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(59, "\r\n\r\n");

            builder.OpenComponent<ConfirmationDialog>(60);
            builder.AddAttribute(61, "OnConfirm", EventCallback.Factory.Create(this, DeleteDBFileInfo));
            builder.AddAttribute(62, "Visible", IdToDelete.HasValue);
            // Cancelling only clears the pending Id, which hides the dialog without calling the
            // service.
            builder.AddAttribute(63, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(64, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το αρχείο βάσης;");
            builder.AddAttribute(65, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Defines two data columns bound by property name, then an actions column whose Template
        /// replaces the Id value with buttons.
        /// </summary>
        private void RenderGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(29);
            columns.AddAttribute(30, "Field", "FileName");
            columns.AddAttribute(31, "Title", "File Name");
            columns.CloseComponent();

            columns.AddMarkupContent(32, "\r\n                ");
            columns.OpenComponent<GridColumn>(33);
            columns.AddAttribute(34, "Field", "DatabaseFileInfoType");
            columns.AddAttribute(35, "Title", "Τύπος Αρχείου");
            columns.CloseComponent();

            columns.AddMarkupContent(36, "\r\n                ");
            columns.OpenComponent<GridColumn>(37);
            columns.AddAttribute(38, "Field", "Id");
            columns.AddAttribute(39, "Title", "#");
            // A fixed 100px width that cannot be resized keeps room for the two icon buttons.
            columns.AddAttribute(40, "Width", "100px");
            columns.AddAttribute(41, "Resizable", false);
            columns.AddAttribute(42, "Template", (RenderFragment<object>)RenderActions);
            columns.CloseComponent();
        }

        /// <summary>
        /// Builds the cell content for one row, where context is that row's item.
        /// </summary>
        private RenderFragment RenderActions(object context) => actions =>
        {
            var itm = context as DBFileInfoDto;

            actions.OpenComponent<NavLink>(43);
            actions.AddAttribute(44, "class", "my-0 mr-1 btn btn-sm btn-outline-primary");
            // Opens the edit page for the row, so an item with Id 7 links to
            // /Diaxeirisi/DBFileInfos/7.
            actions.AddAttribute(45, "href", $"/Diaxeirisi/DBFileInfos/{itm.Id}");
            actions.AddAttribute(46, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(47, "<i class=\"fas fa-edit \"></i>")));
            actions.CloseComponent();

            actions.AddMarkupContent(48, "\r\n                        ");
            actions.OpenElement(49, "button");
            // The lambda captures this row's itm, so each trash button stages its own row's Id.
            // The click does not delete anything on its own; it only opens the confirmation
            // dialog.
            actions.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { IdToDelete = itm.Id; }));
            actions.AddAttribute(51, "class", "my-0 btn btn-sm btn-outline-danger");
            actions.AddMarkupContent(52, "<i class=\"fas fa-trash-alt\"></i>");
            actions.CloseElement();
        };

    }

}
