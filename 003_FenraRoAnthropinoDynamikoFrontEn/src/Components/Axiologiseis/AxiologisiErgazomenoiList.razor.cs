/*
 * Shows the evaluated employees of one evaluation, or every evaluation of one employee, in a paged
 * Telerik grid fed through the base list's read pipeline and the evaluations HTTP service.
 * OnInitialized turns the AxiologisiId and ErgazomenosId parameters into initial filters, and
 * LoadSubset fetches each page with them. When ErgazomenosId is set, the grid is read-only with a
 * link to each evaluation. Otherwise its checkbox, score and comment cells save each edit straight
 * away through Update, and rows can be deleted. Adding employees opens a modal employee picker and
 * needs AxiologisiId; the chosen employees are created in one batch before the grid reloads.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Axiologiseis
{
    [Layout(typeof(LayoutChooser))]
    public class AxiologisiErgazomenoiList : BaseList<AxiologisiErgazomenosListDto>
    {
        /// <summary>
        /// Controls whether the modal is rendered at all; BuildRenderTree emits the modal only
        /// while this is true.
        /// </summary>
        private bool IsAddErgazomenousModalOpen = false;

        /// <summary>
        /// Request handed to the employee picker in the modal. It is built just before the modal
        /// opens and reset to null when the modal closes or a batch insert succeeds.
        /// </summary>
        SubsetRequest? ErgazomenoiSubsetRequest = null;

        [Parameter]
        public int? AxiologisiId { get; set; }

        [Parameter]
        public int? ErgazomenosId { get; set; }

        [Inject]
        AxiologiseisErgazomenoiHttpService _axiologiseisHttpService { get; set; }

        [Inject]
        IToaster _toaster { get; set; }

        public int? IdToDelete { get; set; }

        /// <summary>
        /// True whenever an employee id was given. This switches the grid to the read-only column
        /// set, shows the note above the grid and hides the delete column.
        /// </summary>
        private bool IsKartelaErgazomenouView => ErgazomenosId.HasValue;

        protected override void OnInitialized()
        {
            // The list opens sorted on AxiologisiEtosAfora, with the second PropertySort argument
            // set to true.
            this.InitialSorts = new List<PropertySort>()
            {
                new PropertySort("AxiologisiEtosAfora", true)
            };

            // Filter values are sent as strings, so an id of 42 becomes the filter
            // ("ErgazomenosId", "42"). Both filters are added when both parameters are set.
            // InitialFilters is expected to exist already, because it is only added to here.
            if (this.ErgazomenosId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("ErgazomenosId", this.ErgazomenosId.Value.ToString()));
            }

            if (this.AxiologisiId.HasValue)
            {
                InitialFilters.Add(new PropertyFilter("AxiologisiId", this.AxiologisiId.Value.ToString()));
            }
        }

        /// <summary>
        /// Fetches one page through the "GetListSubset" endpoint, using the SubsetRequest that the
        /// base list has built from the grid's paging, sorting and filters.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await _axiologiseisHttpService.GetSubset<AxiologisiErgazomenosListDto>(SubsetRequest, "GetListSubset");
        }

        public void AddErgazomenoiClicked()
        {
            // Employees can only be attached to a specific evaluation, so the button does nothing
            // without AxiologisiId.
            if (!AxiologisiId.HasValue)
            {
                return;
            }

            // The picker's request must be ready before the modal renders, because
            // BuildErgazomenoiSelection passes it in when the modal opens.
            SetErgazomenosSelectionInitialFilters();

            IsAddErgazomenousModalOpen = true;
            // The method is public, so it may be called from outside this component's own event
            // callbacks. Those calls do not re-render automatically, which is why the modal is
            // shown through an explicit render request.
            StateHasChanged();
        }

        /// <summary>
        /// Runs when the confirmation dialog is confirmed. IdToDelete was set by a row's delete
        /// button. It is cleared after the call so that the dialog, whose visibility follows
        /// IdToDelete.HasValue, closes on the next render.
        /// </summary>
        private async Task DeleteAxiologisiErgazomenos()
        {
            if (IdToDelete.HasValue)
            {
                await _axiologiseisHttpService.Delete(IdToDelete.Value);
                IdToDelete = null;

                ReloadGridData();
            }
        }

        /// <summary>
        /// The numeric box hands its value over as an object. It is turned back into a decimal by
        /// round-tripping through the current culture's text form. A null value, or text that does
        /// not parse, changes nothing and sends no update.
        /// </summary>
        private async Task OnSinolikiVathmologiaChanged(AxiologisiErgazomenosListDto itm, object e)
        {
            if (decimal.TryParse(e?.ToString(), out decimal sinolikiVathmologiaVal))
            {
                itm.SinolikiVathmologia = sinolikiVathmologiaVal;
                await OnAxiologisiErgazomenosChanged(itm);
            }
        }

        /// <summary>
        /// Stores the new comment text on the row and saves the whole row at once. Every edit
        /// therefore makes one Update call.
        /// </summary>
        private async Task OnScholiaChanged(AxiologisiErgazomenosListDto itm, string scholia)
        {
            itm.Scholia = scholia;
            await OnAxiologisiErgazomenosChanged(itm);
        }

        /// <summary>
        /// Shared save step for all editable cells: the whole list DTO is sent to Update, not just
        /// the changed field.
        /// </summary>
        private async Task OnAxiologisiErgazomenosChanged(AxiologisiErgazomenosListDto itm)
        {
            await _axiologiseisHttpService.Update(itm);
        }

        private async Task OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto>? selectedErgazomenoi)
        {
            // Without a selection or an evaluation id there is nothing to insert, and the modal
            // stays as it is.
            if (selectedErgazomenoi == null || !AxiologisiId.HasValue)
            {
                return;
            }

            IsLoading = true;

            try
            {
                // Builds one detail DTO per selected employee, each linked to the same evaluation.
                // Three selected employees give three DTOs with the same AxiologisiId, sent in a
                // single CreateMass call. An empty selection still makes the call, with an empty
                // list.
                List<AxiologisiErgazomenosDetailDto> axiologisiErgazomenoi = new List<AxiologisiErgazomenosDetailDto>();
                foreach (var ergazomenos in selectedErgazomenoi)
                {
                    AxiologisiErgazomenosDetailDto axErg = new AxiologisiErgazomenosDetailDto()
                    {
                        ErgazomenosId = ergazomenos.Id,
                        AxiologisiId = AxiologisiId.Value
                    };
                    axiologisiErgazomenoi.Add(axErg);
                }

                await _axiologiseisHttpService.CreateMass(axiologisiErgazomenoi);

                // Runs only when the batch call succeeds. It closes the modal, drops the picker
                // request and reloads the grid so the new rows show.
                IsAddErgazomenousModalOpen = false;
                ErgazomenoiSubsetRequest = null;
                ReloadGridData();
            }
            catch (Exception)
            {
                // On failure the modal and its request are kept, so the user can try again after
                // the error toast.
                _toaster.Error($"Σφάλμα στη μαζική εισαγωγή.");
            }

            // Placed after the try/catch so the loader is cleared whether the insert worked or
            // failed.
            IsLoading = false;
        }

        private void SetErgazomenosSelectionInitialFilters()
        {
            if (!AxiologisiId.HasValue)
            {
                return;
            }

            // Each time the modal opens, the picker gets a new request showing 25 rows per page.
            ErgazomenoiSubsetRequest = new SubsetRequest()
            {
                Length = 25
            };

            // The filter value is "!" followed by the evaluation id, so evaluation 7 gives "!7".
            ErgazomenoiSubsetRequest.Filters.Add(new PropertyFilter("Axiologisi", "!" + AxiologisiId.Value.ToString()));
        }

        /// <summary>
        /// Renders the component by hand. Each sequence number is a fixed constant, so Blazor's
        /// diffing can match frames between renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");

            builder.OpenComponent<EgLoader>(1);
            // The loader follows IsLoading, which the batch insert sets on and off around its
            // call.
            builder.AddAttribute(2, "IsLoading", IsLoading);
            builder.CloseComponent();

            if (IsKartelaErgazomenouView)
            {
                builder.AddMarkupContent(3, "<p>Οι αλλαγές αποθηκεύονται αυτόματα όσο κάνετε αλλαγές στους εργαζομένους.</p>");
            }

            builder.OpenComponent<TelerikGrid<AxiologisiErgazomenosListDto>>(4);
            builder.AddAttribute(5, "EnableLoaderContainer", false);
            builder.AddAttribute(6, "Pageable", true);
            builder.AddAttribute(7, "Sortable", true);
            builder.AddAttribute(8, "Resizable", true);
            builder.AddAttribute(9, "PageSize", SelectedPageSize);
            // The grid asks for its data through the base list's ReadItems, so paging and sorting
            // go through LoadSubset.
            builder.AddAttribute(10, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, new Func<GridReadEventArgs, Task>(ReadItems)));
            builder.AddAttribute(11, "SelectionMode", GridSelectionMode.Single);
            builder.AddAttribute(12, "GridColumns", (RenderFragment)BuildGridColumns);
            // Stores the rendered grid instance in the base list's Grid property, where other
            // base-class members that use Grid can reach it.
            builder.AddComponentReferenceCapture(97, grid => Grid = (TelerikGrid<AxiologisiErgazomenosListDto>)grid);
            builder.CloseComponent();

            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "d-flex align-items-center justify-content-between");
            builder.OpenComponent<EgMultiToggleButton>(101);
            builder.AddAttribute(102, "Data", AvailablePageSizes);
            builder.AddAttribute(103, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            // Choosing a page size from AvailablePageSizes is handed to the base list's
            // PageSizeChanged.
            builder.AddAttribute(104, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, ps => PageSizeChanged(ps)));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenComponent<ConfirmationDialog>(106);
            // The dialog is shown whenever IdToDelete has a value. Confirming deletes that row;
            // cancelling only clears the id.
            builder.AddAttribute(107, "OnConfirm", EventCallback.Factory.Create(this, new Func<Task>(DeleteAxiologisiErgazomenos)));
            builder.AddAttribute(108, "Visible", IdToDelete.HasValue);
            builder.AddAttribute(109, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(110, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Εργαζόμενο;");
            builder.AddAttribute(111, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();

            if (IsAddErgazomenousModalOpen)
            {
                builder.OpenComponent<Modal>(112);
                builder.AddAttribute(113, "Title", "Εισαγωγή Υπολογισμένων Μισθοδοσιών Εργαζομένων");
                builder.AddAttribute(114, "FixedWidth", "90%");
                builder.AddAttribute(115, "IsOpen", IsAddErgazomenousModalOpen);
                // The modal reports its state through a bool. That value is stored as the open
                // flag, and the picker request is dropped either way.
                builder.AddAttribute(116, "ModalClosed", EventCallback.Factory.Create<bool>(this, (bool isClosed) =>
                {
                    IsAddErgazomenousModalOpen = isClosed;
                    ErgazomenoiSubsetRequest = null;
                }));
                builder.AddAttribute(117, "ChildContent", (RenderFragment)BuildErgazomenoiSelection);
                builder.CloseComponent();
            }
        }

        private void BuildGridColumns(RenderTreeBuilder builder)
        {
            // The employee-record view shows evaluation details and is read-only. The other view
            // lists employees with editable cells.
            if (IsKartelaErgazomenouView)
            {
                builder.OpenComponent<GridColumn>(13);
                builder.AddAttribute(14, "Field", "AxiologisiPerigrafi");
                builder.AddAttribute(15, "Title", "Περιγραφή");
                builder.AddAttribute(16, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    // The grid passes each row as an object, so every template casts it back to
                    // the list DTO before reading fields.
                    var itm = context as AxiologisiErgazomenosListDto;
                    templateBuilder.OpenElement(17, "a");
                    // Links to the evaluation's edit page by its id, for example
                    // "/Axiologiseis/Edit/12".
                    templateBuilder.AddAttribute(18, "href", "/Axiologiseis/Edit/" + itm.AxiologisiId.ToString());
                    templateBuilder.AddContent(19, itm.AxiologisiPerigrafi);
                    templateBuilder.CloseElement();
                }));
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(21);
                builder.AddAttribute(22, "Field", "AxiologisiEtosAfora");
                builder.AddAttribute(23, "Title", "Έτος Αφορά");
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(25);
                builder.AddAttribute(26, "Field", "EcheiPaeiYpiresiasko");
                builder.AddAttribute(27, "Title", "Εχει Παει Υπηρεσ.");
                builder.AddAttribute(28, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var itm = context as AxiologisiErgazomenosListDto;
                    // The boolean is shown as Greek yes or no text here, instead of the checkbox
                    // used in the other view.
                    templateBuilder.AddContent(29, itm.EcheiPaeiYpiresiasko ? "Ναι" : "Όχι");
                }));
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(31);
                builder.AddAttribute(32, "Field", "SinolikiVathmologia");
                builder.AddAttribute(33, "Title", "Συνολική Βαθμολογία");
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(35);
                builder.AddAttribute(36, "Field", "Scholia");
                builder.AddAttribute(37, "Title", "Σχόλια");
                builder.CloseComponent();
            }
            else
            {
                builder.OpenComponent<GridColumn>(38);
                builder.AddAttribute(39, "Field", "ErgazomenosKodikos");
                builder.AddAttribute(40, "Title", "Κωδικός");
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(42);
                builder.AddAttribute(43, "Field", "ErgazomenosEponimo");
                builder.AddAttribute(44, "Title", "Επώνυμο");
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(46);
                builder.AddAttribute(47, "Field", "ErgazomenosOnoma");
                builder.AddAttribute(48, "Title", "Όνομα");
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(50);
                builder.AddAttribute(51, "Field", "ErgazomenosAfm");
                builder.AddAttribute(52, "Title", "ΑΦΜ");
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(54);
                builder.AddAttribute(55, "Field", "EcheiPaeiYpiresiasko");
                builder.AddAttribute(56, "Title", "Εχει Παει Υπηρεσ.");
                builder.AddAttribute(57, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var itm = context as AxiologisiErgazomenosListDto;
                    templateBuilder.OpenComponent<TelerikCheckBox<bool>>(58);
                    // ValueChanged writes the new value into the row object, and OnChange saves
                    // that row through Update.
                    templateBuilder.AddAttribute(59, "OnChange", EventCallback.Factory.Create<object>(this, (object val) => OnAxiologisiErgazomenosChanged(itm)));
                    templateBuilder.AddAttribute(60, "Value", itm.EcheiPaeiYpiresiasko);
                    templateBuilder.AddAttribute(61, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { itm.EcheiPaeiYpiresiasko = value; }));
                    templateBuilder.AddAttribute(62, "ValueExpression", (Expression<Func<bool>>)(() => itm.EcheiPaeiYpiresiasko));
                    templateBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(64);
                builder.AddAttribute(65, "Field", "SinolikiVathmologia");
                builder.AddAttribute(66, "Title", "Συνολική Βαθμολογία");
                builder.AddAttribute(67, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var itm = context as AxiologisiErgazomenosListDto;
                    // Edits the score with two decimal places. ValueChanged keeps the row in step
                    // as the user types, and OnChange triggers the parsed save in
                    // OnSinolikiVathmologiaChanged.
                    templateBuilder.OpenComponent<TelerikNumericTextBox<decimal>>(68);
                    templateBuilder.AddAttribute(69, "Decimals", 2);
                    templateBuilder.AddAttribute(70, "Width", "100%");
                    templateBuilder.AddAttribute(71, "OnChange", EventCallback.Factory.Create<object>(this, (object e) => OnSinolikiVathmologiaChanged(itm, e)));
                    templateBuilder.AddAttribute(72, "Value", itm.SinolikiVathmologia);
                    templateBuilder.AddAttribute(73, "ValueChanged", EventCallback.Factory.Create<decimal>(this, (decimal value) => { itm.SinolikiVathmologia = value; }));
                    templateBuilder.AddAttribute(74, "ValueExpression", (Expression<Func<decimal>>)(() => itm.SinolikiVathmologia));
                    templateBuilder.CloseComponent();
                }));
                builder.CloseComponent();

                builder.OpenComponent<GridColumn>(76);
                builder.AddAttribute(77, "Field", "Scholia");
                builder.AddAttribute(78, "Title", "Σχόλια");
                builder.AddAttribute(79, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var itm = context as AxiologisiErgazomenosListDto;
                    templateBuilder.OpenElement(80, "input");
                    templateBuilder.AddAttribute(81, "class", "form-control");
                    templateBuilder.AddAttribute(82, "type", "text");
                    templateBuilder.AddAttribute(83, "value", itm.Scholia);
                    // This is a plain input, not a bound component, so its onchange fires only
                    // when the edit is committed. The raw event value is cast to string and may be
                    // null.
                    templateBuilder.AddAttribute(84, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, (ChangeEventArgs e) => OnScholiaChanged(itm, (string)e?.Value)));
                    templateBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            // The actions column is added only outside the employee-record view, so rows can be
            // deleted only in the evaluation view.
            if (!IsKartelaErgazomenouView)
            {
                builder.OpenComponent<GridColumn>(85);
                builder.AddAttribute(86, "Field", "Id");
                builder.AddAttribute(87, "Title", "Ενέργειες");
                builder.AddAttribute(88, "Width", "100px");
                builder.AddAttribute(89, "Resizable", false);
                builder.AddAttribute(90, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var itm = context as AxiologisiErgazomenosListDto;
                    templateBuilder.OpenElement(91, "div");
                    templateBuilder.AddAttribute(92, "class", "d-flex align-items-center justify-content-center");
                    templateBuilder.OpenElement(93, "button");
                    templateBuilder.AddAttribute(94, "class", "my-0 btn btn-sm btn-outline-danger");
                    // Clicking only records the row id. The actual delete waits for the
                    // confirmation dialog.
                    templateBuilder.AddAttribute(95, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { IdToDelete = itm.Id; }));
                    templateBuilder.AddMarkupContent(96, "<i class=\"fas fa-trash-alt\"></i>");
                    templateBuilder.CloseElement();
                    templateBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Fills the modal with the employee list in select mode, without reports or actions and
        /// without its extra default filters. The request prepared by
        /// SetErgazomenosSelectionInitialFilters limits which employees it offers. When the user
        /// finishes choosing, the selected employees go to OnSelectedErgazomenoiChanged for the
        /// batch insert.
        /// </summary>
        private void BuildErgazomenoiSelection(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ErgazomenosList>(118);
            builder.AddAttribute(119, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
            builder.AddAttribute(120, "ShowReportsAndActions", false);
            builder.AddAttribute(121, "SubsetRequest", ErgazomenoiSubsetRequest);
            builder.AddAttribute(122, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, selectedErg => OnSelectedErgazomenoiChanged(selectedErg)));
            builder.AddAttribute(123, "SelectAdditionalFiltersByDefault", false);
            builder.CloseComponent();
        }
    }
}
