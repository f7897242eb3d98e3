/*
 * Shows a paged, sortable grid of Anaplirosi records for either one post or one employee,
 * depending on which id the parent supplies, and lets the user add, edit or delete them. The grid
 * gets its rows through the inherited ReadItems handler. LoadSubset fetches them from
 * AnaplirosiHttpService using the shared SubsetRequest, and the Apo and Eos filter properties
 * write into that same request. Adding or editing opens a modal that holds
 * AnaplirosiXeirokinitiDetail; a save there closes the modal, reloads the grid and passes the
 * saved record on through DetailSaveCompleted. Deleting takes two steps: a row button stores
 * IdToDelete, which makes the confirmation dialog visible, and confirming runs Delete.
 */
using System;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis
{
    /// <summary>
    /// The page renders inside MainLayout, and all of its markup is built by hand in
    /// BuildRenderTree and BuildGridColumns.
    /// </summary>
    [Layout(typeof(MainLayout))]
    public class AnapliroseisList : BaseList<AnaplirosiDto>
    {
        [Inject]
        public AnaplirosiHttpService AnaplirosiHttpService { get; set; }

        [Inject]
        public ErgazomenosHttpService ErgazomenosHttpService { get; set; }

        [Inject]
        public TopothetisiHttpService TopothetisiHttpService { get; set; }

        /// <summary>
        /// Read only in the surname column, where it sets the IsMisthodosia flag passed to
        /// ErgazomenosNavigation.
        /// </summary>
        [Inject]
        public BlazorAppOptions BlazorAppOptions { get; set; }

        #region Parameters
        /// <summary>
        /// Shown in the card header after the icon; a parent can replace the default heading.
        /// </summary>
        [Parameter]
        public string GridLabel { get; set; } = "Χειροκίνητες Αναπληρώσεις";

        /// <summary>
        /// When set, the list works per post: the add button, the covering employee's surname, name
        /// and unit columns, and the row link to the employee page appear only if this has a value.
        /// </summary>
        [Parameter]
        public int? ThesiId { get; set; }

        /// <summary>
        /// When set, the initial filter is on the covering employee and the covered post's unit
        /// column is added. The value is also passed to the detail form as the covering employee id
        /// for both add and edit.
        /// </summary>
        [Parameter]
        public int? ErgazomenosId { get; set; }

        [Parameter]
        public TopothetisiDto? ActiveTopothetisi { get; set; }

        /// <summary>
        /// Controls whether the two date pickers appear above the grid; when false, the date
        /// filters cannot be changed from this component.
        /// </summary>
        [Parameter]
        public bool ShowFilters { get; set; }

        /// <summary>
        /// Raised with the saved record after a save and with null after a confirmed delete, so the
        /// parent can refresh its own data.
        /// </summary>
        [Parameter]
        public EventCallback<AnaplirosiDto> DetailSaveCompleted { get; set; }
        #endregion

        #region Fields

        /// <summary>
        /// Bound to the modal's IsOpen. OpenEditModal and OnCreateAnaplirosiClicked set it, and
        /// OnModalClose clears it.
        /// </summary>
        public bool ΙsEditModalOpen { get; set; }

        /// <summary>
        /// A non-null value means a delete is waiting for confirmation. The dialog's Visible
        /// follows HasValue, and both confirm and cancel reset the value to null.
        /// </summary>
        public int? IdToDelete { get; set; } = null;

        /// <summary>
        /// Post passed to the detail form; it is set from ThesiId only when adding and is cleared
        /// whenever the modal closes.
        /// </summary>
        public int? AnapliromeniThesiId { get; set; }
        /// <summary>
        /// Id of the record being edited. It is left unset when adding and cleared whenever the
        /// modal closes.
        /// </summary>
        public int? AnaplirosiId { get; set; }

        public string ModalTitle { get; set; }

        #endregion

        #region Filters

        /// <summary>
        /// Reads and writes the "Apo" entry of SubsetRequest, so the picker shows whatever the
        /// request holds. The setter stores the date as a yyyy-MM-dd string (four-digit year,
        /// two-digit month and day), which drops the time part; a null date is passed on as null.
        /// </summary>
        public DateTime? ApoFilter
        {
            get
            {
                return SubsetRequest.GetFilterSingle<DateTime?>("Apo");
            }
            set
            {
                SubsetRequest.SetFilter("Apo", value?.ToString("yyyy-MM-dd"));
            }
        }

        /// <summary>
        /// Same pattern as ApoFilter, applied to the "Eos" key at the other end of the date range.
        /// </summary>
        public DateTime? EosFilter
        {
            get
            {
                return SubsetRequest.GetFilterSingle<DateTime?>("Eos");
            }
            set
            {
                SubsetRequest.SetFilter("Eos", value?.ToString("yyyy-MM-dd"));
            }
        }

        #endregion

        /// <summary>
        /// Runs once per component instance, so if the parent later changes ThesiId, this initial
        /// filter keeps the first value. When ErgazomenosId is set the filter is on the covering
        /// employee; otherwise the post filter is added even when ThesiId is null.
        /// </summary>
        protected override void OnInitialized()
        {
            if (ErgazomenosId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("AnaplirotiErgazomenosId", ErgazomenosId.ToString()));
            }
            else
            {
                InitialFilters.Add(new PropertyFilter("AnapliromeniThesiId", ThesiId.ToString()));
            }
        }

        /// <summary>
        /// Fetches the current page from AnaplirosiHttpService with the same SubsetRequest that the
        /// filters write into, and stores the result in the inherited Subset.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await AnaplirosiHttpService.GetSubset<AnaplirosiDto>(SubsetRequest, "GetListSubset");
        }

        /// <summary>
        /// Handles a save from the detail form. Closing first resets both modal ids, so a later add
        /// does not reuse the edited record's id. The grid then reloads, and the parent is notified
        /// only if it bound a handler.
        /// </summary>
        private async Task OnSaveCompleted(AnaplirosiDto anaplirosiDto)
        {
            OnModalClose();
            ReloadGridData();

            if (DetailSaveCompleted.HasDelegate)
            {
                await DetailSaveCompleted.InvokeAsync(anaplirosiDto);
            }
        }

        /// <summary>
        /// Runs when the dialog is confirmed. The service call is skipped if no id is pending, but
        /// the id is still cleared, the grid reloaded and the parent notified with null.
        /// </summary>
        private async Task Delete()
        {
            if (IdToDelete != null)
            {
                await AnaplirosiHttpService.Delete(IdToDelete.Value);
            }

            // Clearing the id hides the confirmation dialog on the next render, because its
            // Visible follows IdToDelete.HasValue.
            IdToDelete = null;
            ReloadGridData();

            if (DetailSaveCompleted.HasDelegate)
            {
                await DetailSaveCompleted.InvokeAsync(null);
            }
        }

        /// <summary>
        /// Opens the form for an existing record. AnapliromeniThesiId is left as it is, which is
        /// null after any close, so the form receives the record id and the employee id.
        /// </summary>
        private void OpenEditModal(AnaplirosiDto anaplirosi)
        {
            ModalTitle = "Επεξεργασία Αναπλήρωσης";
            AnaplirosiId = anaplirosi.Id;
            ΙsEditModalOpen = true;
        }

        /// <summary>
        /// Called both from the modal's ModalClosed and after a save. Clearing both ids means the
        /// next open starts from nothing unless the opener sets them again.
        /// </summary>
        private void OnModalClose()
        {
            ΙsEditModalOpen = false;
            AnapliromeniThesiId = null;
            AnaplirosiId = null;
        }

        /// <summary>
        /// Opens the form for a new record with this list's post filled in. AnaplirosiId is not
        /// touched here; it is null at first and after any close.
        /// </summary>
        private void OnCreateAnaplirosiClicked()
        {
            ModalTitle = "Προσθήκη Αναπλήρωσης";
            if (ThesiId != null)
            {
                AnapliromeniThesiId = ThesiId;
            }
            ΙsEditModalOpen = true;
        }

        /// <summary>
        /// Builds the card (header, optional filters, loader and grid), then the edit modal and the
        /// delete dialog. The integer in each builder call is a sequence number that Blazor's diff
        /// uses to match nodes between renders. Each number must therefore stay with its own call
        /// site, and a conditional block keeps its numbers whether or not it is rendered.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card my-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header text-light d-flex align-items-center justify-content-between");
            builder.OpenElement(4, "h4");
            builder.AddAttribute(5, "class", "card-title d-flex align-items-center justify-content-start mb-0");
            builder.AddMarkupContent(6, "<i class=\"fas fa-exchange-alt mr-1\"></i> ");
            builder.AddContent(7, GridLabel);
            builder.CloseElement();
            builder.AddMarkupContent(8, "\r\n        ");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex align-items-center justify-content-end");
            // The add button appears only on a post list, because a new record is opened with
            // ThesiId as its post.
            if (ThesiId.HasValue)
            {
                builder.OpenElement(11, "button");
                builder.AddAttribute(12, "class", "btn btn-light btn-sm mb-0");
                builder.AddAttribute(13, "type", "button");
                builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateAnaplirosiClicked));
                builder.AddMarkupContent(15, "<i class=\"fa fa-plus\"></i> Προσθήκη\r\n                ");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(16, "\r\n    ");

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "card-body border");
            // Both pickers sit in one row, each in a half-width column.
            if (ShowFilters)
            {
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "row form-group mb-2");

                builder.OpenElement(21, "div");
                builder.AddAttribute(22, "class", "col-6");
                builder.AddMarkupContent(23, "<label>Από</label>\r\n                    ");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(24);
                // The OnChange handler reads ApoFilter at the moment it fires, so it picks up the
                // value that ValueChanged already stored. It then hands the same yyyy-MM-dd string
                // to the inherited OnFilterChanged.
                builder.AddAttribute(25, "OnChange", EventCallback.Factory.Create<object>(this,
                    async () => await OnFilterChanged(new PropertyFilter("Apo", ApoFilter?.ToString("yyyy-MM-dd")))));
                builder.AddAttribute(26, "Value", ApoFilter);
                // ValueChanged writes through the ApoFilter setter into SubsetRequest, and
                // ValueExpression lets the picker identify the property it is bound to.
                builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { ApoFilter = value; }));
                builder.AddAttribute(28, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoFilter));
                builder.CloseComponent();
                builder.CloseElement();
                builder.AddMarkupContent(29, "\r\n                ");

                builder.OpenElement(30, "div");
                builder.AddAttribute(31, "class", "col-6");
                builder.AddMarkupContent(32, "<label>Έως</label>\r\n                    ");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(33);
                // Mirrors the start-date picker for the "Eos" key, reading EosFilter after
                // ValueChanged has stored it.
                builder.AddAttribute(34, "OnChange", EventCallback.Factory.Create<object>(this,
                    async () => await OnFilterChanged(new PropertyFilter("Eos", EosFilter?.ToString("yyyy-MM-dd")))));
                builder.AddAttribute(35, "Value", EosFilter);
                builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { EosFilter = value; }));
                builder.AddAttribute(37, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosFilter));
                builder.CloseComponent();
                builder.CloseElement();

                builder.CloseElement();
            }

            // Loading indicator driven by the inherited IsLoading. The grid's own loader container
            // is turned off below, so only this indicator shows.
            builder.OpenComponent<EgLoader>(38);
            builder.AddAttribute(39, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(40, "\r\n\r\n        ");

            builder.OpenComponent<TelerikGrid<AnaplirosiDto>>(41);
            builder.AddAttribute(42, "EnableLoaderContainer", false);
            builder.AddAttribute(43, "Pageable", true);
            builder.AddAttribute(44, "Sortable", true);
            builder.AddAttribute(45, "Resizable", true);
            builder.AddAttribute(46, "PageSize", SelectedPageSize);
            // Because OnRead is set, the grid requests each page and each sort through the
            // inherited ReadItems handler instead of being given a data list.
            builder.AddAttribute(47, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(48, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the grid instance in the inherited Grid member once it renders; until the
            // first render, the capture has not run.
            builder.AddComponentReferenceCapture(104, value => Grid = (TelerikGrid<AnaplirosiDto>)value);
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(105, "\r\n\r\n\r\n");

            // The modal's IsOpen follows the open flag, and closing it from the modal runs
            // OnModalClose.
            builder.OpenComponent<Modal>(106);
            builder.AddAttribute(107, "WindowSize", "md");
            builder.AddAttribute(108, "Title", ModalTitle);
            builder.AddAttribute(109, "IsOpen", ΙsEditModalOpen);
            builder.AddAttribute(110, "ModalClosed", EventCallback.Factory.Create<bool>(this, OnModalClose));
            builder.AddAttribute(111, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<AnaplirosiXeirokinitiDetail>(112);
                // The form receives the list's ErgazomenosId as the covering employee, together
                // with the post id set on add and the record id set on edit.
                content.AddAttribute(113, "AnaplirotisErgazomenosId", ErgazomenosId);
                content.AddAttribute(114, "AnapliromeniThesiId", AnapliromeniThesiId);
                content.AddAttribute(115, "AnaplirosiId", AnaplirosiId);
                content.AddAttribute(116, "SaveCompleted", EventCallback.Factory.Create<AnaplirosiDto>(this, OnSaveCompleted));
                content.CloseComponent();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(117, "\r\n\r\n\r\n");

            // Shown while IdToDelete has a value. Cancel only clears the id, so no delete or
            // reload happens.
            builder.OpenComponent<ConfirmationDialog>(118);
            builder.AddAttribute(119, "OnConfirm", EventCallback.Factory.Create(this, Delete));
            builder.AddAttribute(120, "Visible", IdToDelete.HasValue);
            builder.AddAttribute(121, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(122, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Αναπλήρωση;");
            builder.AddAttribute(123, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Decides the grid's columns. The ThesiId block and the ErgazomenosId block are checked
        /// independently, so when both are set both groups appear, including two unit columns.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            if (ThesiId.HasValue)
            {
                columns.OpenComponent<GridColumn>(49);
                columns.AddAttribute(50, "Field", "AnaplirotiEponymo");
                columns.AddAttribute(51, "Title", "Επώνυμο");
                // The template receives the row as an object, so it is cast back to AnaplirosiDto;
                // a null surname is shown as empty text.
                columns.AddAttribute(52, "Template", (RenderFragment<object>)(context => cell =>
                {
                    var item = context as AnaplirosiDto;
                    cell.OpenComponent<ErgazomenosNavigation>(53);
                    cell.AddAttribute(54, "ErgazomenosId", item.AnaplirotiErgazomenosId);
                    cell.AddAttribute(55, "Text", item.AnaplirotiEponymo ?? "");
                    // True only when the configured HrApp is Misthodosia.
                    cell.AddAttribute(56, "IsMisthodosia", BlazorAppOptions.HrApp == HrApp.Misthodosia);
                    cell.CloseComponent();
                }));
                columns.CloseComponent();

                columns.OpenComponent<GridColumn>(57);
                columns.AddAttribute(58, "Field", "AnaplirotiOnoma");
                columns.AddAttribute(59, "Title", "Όνομα");
                columns.CloseComponent();
                columns.AddMarkupContent(60, "\r\n                    ");

                columns.OpenComponent<GridColumn>(61);
                columns.AddAttribute(62, "Field", "AnaplirotiMonada");
                columns.AddAttribute(63, "Title", "Μονάδα");
                columns.CloseComponent();
            }

            if (ErgazomenosId.HasValue)
            {
                columns.OpenComponent<GridColumn>(64);
                columns.AddAttribute(65, "Field", "AnapliromeniThesiMonada");
                columns.AddAttribute(66, "Title", "Μονάδα");
                columns.CloseComponent();
            }

            columns.OpenComponent<GridColumn>(67);
            columns.AddAttribute(68, "Field", "AnapliromeniThesi");
            columns.AddAttribute(69, "Title", "Θέση");
            columns.CloseComponent();
            columns.AddMarkupContent(70, "\r\n                ");

            columns.OpenComponent<GridColumn>(71);
            columns.AddAttribute(72, "Field", "Apo");
            columns.AddAttribute(73, "Title", "Ημ/νία Από");
            // Apo is shown as day/month/year. Eos below is nullable, so a record without an end
            // date shows an empty cell.
            columns.AddAttribute(74, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as AnaplirosiDto;
                cell.AddContent(75, item.Apo.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(76, "\r\n                ");

            columns.OpenComponent<GridColumn>(77);
            columns.AddAttribute(78, "Field", "Eos");
            columns.AddAttribute(79, "Title", "Ημ/νία Έως");
            columns.AddAttribute(80, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as AnaplirosiDto;
                cell.AddContent(81, item.Eos?.ToString("dd/MM/yyyy"));
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(82, "\r\n                ");

            columns.OpenComponent<GridColumn>(83);
            columns.AddAttribute(84, "Title", "Ενέργειες");
            columns.AddAttribute(85, "Width", "140px");
            // Each row's item is captured in itm, so the handlers of each button act on that row's
            // record.
            columns.AddAttribute(86, "Template", (RenderFragment<object>)(context => cell =>
            {
                var itm = context as AnaplirosiDto;
                cell.OpenElement(87, "div");
                cell.AddAttribute(88, "class", "d-flex align-items-center justify-content-center");
                // The link to the covering employee's page appears only on a post list.
                if (ThesiId.HasValue)
                {
                    cell.OpenComponent<NavLink>(89);
                    cell.AddAttribute(90, "href", $"/Ergazomenos/{itm.AnaplirotiErgazomenosId}");
                    cell.AddAttribute(91, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                    cell.AddAttribute(92, "ChildContent", (RenderFragment)(link =>
                    {
                        link.AddMarkupContent(93, "<i class=\"fas fa-sign-in-alt\"></i>");
                    }));
                    cell.CloseComponent();
                }
                cell.OpenElement(94, "button");
                cell.AddAttribute(95, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                cell.AddAttribute(96, "type", "button");
                cell.AddAttribute(97, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenEditModal(itm)));
                cell.AddMarkupContent(98, "<i class=\"far fa-edit\"></i>");
                cell.CloseElement();
                cell.AddMarkupContent(99, "\r\n                            ");
                cell.OpenElement(100, "button");
                cell.AddAttribute(101, "class", "my-0 btn btn-sm btn-outline-danger");
                // This button only stores the id; the dialog asks for confirmation before Delete
                // runs.
                cell.AddAttribute(102, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { IdToDelete = itm.Id; }));
                cell.AddMarkupContent(103, "<i class=\"fas fa-trash-alt\"></i>");
                cell.CloseElement();
                cell.CloseElement();
            }));
            columns.CloseComponent();
        }
    }
}
