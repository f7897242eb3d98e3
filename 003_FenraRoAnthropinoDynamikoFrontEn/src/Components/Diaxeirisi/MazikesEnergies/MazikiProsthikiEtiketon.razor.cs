/*
 * Builds a page for adding labels to many employees in one action. The user picks employees in a
 * modal list. Each employee then gets an EisagogiEtiketasRequestDto holding the label ids and an
 * active-contract flag, shown as one editable grid row. A general multiselect adds its labels to
 * every row. The action button posts all requests through MazikesEnergiesHttpService. If the
 * service returns errors, only the failing employees stay selected; otherwise the page clears.
 * SelectedErgazomenoi and RequestLst are kept in step by employee id, so every code path that
 * changes one also changes the other.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies
{
    /// <summary>
    /// Routable page component with a hand-written render tree instead of Razor markup, so every
    /// element, attribute and callback below is built in code.
    /// </summary>
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Diaxeirisi/MazikesEnergeiesProsopiko/MazikiProsthikiEtiketon")]
    public class MazikiProsthikiEtiketon : ComponentBase
    {
        [Inject] public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject] public Sotsera.Blazor.Toaster.IToaster Toaster { get; set; }

        /// <summary>
        /// Drives the Modal's IsOpen. The "Προσθήκη Εργαζομένων" button sets it to true;
        /// ModalClosed and a completed selection set it back to false.
        /// </summary>
        public bool IsErgazomenoiModalOpen { get; set; } = false;
        /// <summary>
        /// One request per selected employee, matched to SelectedErgazomenoi through ErgazomenosId
        /// == Id. This is the list sent to the service, and the grid's label and checkbox cells
        /// edit its entries in place.
        /// </summary>
        public List<EisagogiEtiketasRequestDto> RequestLst { get; set; } = new List<EisagogiEtiketasRequestDto>();
        /// <summary>
        /// Per-employee errors from the last bulk call. Any change to the selection resets it to an
        /// empty list, so stale errors disappear.
        /// </summary>
        public List<MazikiEnergeiaErrorDto> Errors { get; set; }
        public List<ErgazomenosProsopikoListDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();
        /// <summary>
        /// Label options as Key id and Value text, shared by the general multiselect and every
        /// per-row multiselect. It stays null until OnInitializedAsync finishes loading it.
        /// </summary>
        public List<Pair<int, string>> Etiketes { get; set; }
        /// <summary>
        /// Labels picked in the top multiselect. They seed the requests of newly selected employees
        /// and are merged into the existing rows by OnEtiketesLstChange.
        /// </summary>
        public List<int> GeneralEtiketesToAdd { get; set; } = new List<int>();
        protected override async Task OnInitializedAsync()
        {
            Etiketes = await PairsHttpService.GetEtiketes();
        }

        /// <summary>
        /// Captured by AddComponentReferenceCapture below, so list changes can call Rebind on the
        /// grid.
        /// </summary>
        public TelerikGrid<ErgazomenosProsopikoListDto> Grid;

        /// <summary>
        /// The sequence numbers are literal and fixed per source position, as Blazor's diffing
        /// expects. Gaps in them are harmless, but a number must not be reused or computed at run
        /// time.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");
            builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Μαζική προσθήκη ετικετών</h4></div>");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-body");
            // Info box telling the user that after an error only the employees with errors stay
            // selected, and the ones that succeeded are removed. OnActionClicked carries out
            // exactly this.
            builder.AddMarkupContent(5, "<div class=\"alert alert-info mb-2\"><p class=\"mb-1\">Αν υπάρξει σφάλμα κατα την εκτέλεση της ενέργειας θα μείνουν επιλεγμένοι στην λίστα μόνο οι εργαζόμενοι για τους οποίους υπάρχει σφάλμα.</p>"
                + "<p class=\"mb-0\">Οι εργαζόμενοι για τους οποίους η ενέργεια εκτελέστηκε με επιτυχία θα αφαιρεθούν απο τους επιλεγμένους εργαζομένους.</p></div>");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "d-flex align-items-center justify-content-between");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "form-group");
            builder.AddMarkupContent(10, "<label>Ετικέτες πρός όλους τους εργαζομένους</label>");
            // General label picker. ValueChanged keeps GeneralEtiketesToAdd current, and OnChange
            // then runs OnEtiketesLstChange to push those labels into every existing request.
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(11);
            builder.AddAttribute(12, "Class", " w-100");
            builder.AddAttribute(13, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(14, "Filterable", true);
            builder.AddAttribute(15, "AutoClose", false);
            builder.AddAttribute(16, "Data", Etiketes);
            builder.AddAttribute(17, "OnChange", EventCallback.Factory.Create<object>(this, OnEtiketesLstChange));
            builder.AddAttribute(18, "ValueField", "Key");
            builder.AddAttribute(19, "TextField", "Value");
            builder.AddAttribute(20, "Placeholder", "Επιλογή...");
            builder.AddAttribute(21, "ClearButton", true);
            builder.AddAttribute(22, "Value", GeneralEtiketesToAdd);
            builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, (List<int> value) => { GeneralEtiketesToAdd = value; }));
            builder.AddAttribute(24, "ValueExpression", (Expression<Func<List<int>>>)(() => GeneralEtiketesToAdd));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.OpenElement(27, "button");
            builder.AddAttribute(28, "class", "btn btn-primary btn my-2 text-uppercase");
            builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsErgazomenoiModalOpen = true; }));
            builder.AddContent(30, "Προσθήκη Εργαζομένων");
            builder.CloseElement();
            // The remove-all button appears only when at least one employee is selected.
            if (SelectedErgazomenoi != null && SelectedErgazomenoi.Any())
            {
                builder.OpenElement(31, "button");
                builder.AddAttribute(32, "class", "btn btn-danger btn ml-2 my-2 text-uppercase");
                builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAllErgazomenous));
                builder.AddContent(34, "Αφαίρεση Όλων των Εργαζομένων");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();

            // Any non-null list, even an empty one, renders the grid. The warning branch below is
            // therefore reached only when SelectedErgazomenoi is null.
            if (SelectedErgazomenoi != null)
            {
                builder.OpenComponent<TelerikGrid<ErgazomenosProsopikoListDto>>(35);
                builder.AddAttribute(36, "Data", SelectedErgazomenoi);
                builder.AddAttribute(37, "Pageable", true);
                builder.AddAttribute(38, "Sortable", true);
                builder.AddAttribute(39, "Resizable", true);
                builder.AddAttribute(40, "Reorderable", true);
                builder.AddAttribute(41, "PageSize", 10);
                // The text columns bind directly through Field. The status, code, label, checkbox
                // and delete columns use templates that cast the row object back to
                // ErgazomenosProsopikoListDto.
                builder.AddAttribute(42, "GridColumns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridColumn>(43);
                    columns.AddAttribute(44, "Field", "Katastasi");
                    columns.AddAttribute(45, "Title", "Κατάσταση");
                    columns.AddAttribute(46, "Width", "80px");
                    columns.AddAttribute(47, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var ergazomenos = context as ErgazomenosProsopikoListDto;
                        cell.OpenElement(48, "div");
                        cell.AddAttribute(49, "class", "d-flex align-items-center justify-content-center");
                        // Active employees get a green check icon. Every other
                        // KatastasiErgazomenou value gets a red cross.
                        if (ergazomenos.Katastasi == KatastasiErgazomenou.Energos)
                        {
                            cell.AddMarkupContent(50, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
                        }
                        else
                        {
                            cell.AddMarkupContent(51, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
                        }
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(53);
                    columns.AddAttribute(54, "Field", "Kodikos");
                    columns.AddAttribute(55, "Title", "Κωδ.");
                    columns.AddAttribute(56, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var ergazomenos = context as ErgazomenosProsopikoListDto;
                        cell.OpenElement(57, "div");
                        cell.AddAttribute(58, "class", "d-flex flex-column");
                        cell.OpenElement(59, "span");
                        cell.AddContent(60, ergazomenos.Kodikos);
                        cell.CloseElement();
                        // The old code is added in parentheses under the current code only when it
                        // is not blank.
                        if (!string.IsNullOrWhiteSpace(ergazomenos.PaliosKodikos))
                        {
                            cell.OpenElement(61, "span");
                            cell.AddContent(62, "(Π.Κ. " + ergazomenos.PaliosKodikos + ")");
                            cell.CloseElement();
                        }
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(64);
                    columns.AddAttribute(65, "Field", "Eponimo");
                    columns.AddAttribute(66, "Title", "Επώνυμο");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(68);
                    columns.AddAttribute(69, "Field", "Onoma");
                    columns.AddAttribute(70, "Title", "Όνομα");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(72);
                    columns.AddAttribute(73, "Field", "OnomaPatros");
                    columns.AddAttribute(74, "Title", "Όνομα Πατέρα");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(76);
                    columns.AddAttribute(77, "Field", "OnomaMitros");
                    columns.AddAttribute(78, "Title", "Όνομα Μητέρας");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(80);
                    columns.AddAttribute(81, "Field", "Afm");
                    columns.AddAttribute(82, "Title", "Α.Φ.Μ.");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(84);
                    columns.AddAttribute(85, "Field", "");
                    columns.AddAttribute(86, "Title", "Ετικέτες");
                    columns.AddAttribute(87, "Width", "30%");
                    // Locked keeps these editing columns fixed in place while the other columns
                    // scroll horizontally.
                    columns.AddAttribute(88, "Locked", true);
                    columns.AddAttribute(89, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var item = context as ErgazomenosProsopikoListDto;
                        // Each row finds its request by employee id. If no request matches, the
                        // cell stays empty instead of showing an editor.
                        var req = RequestLst.FirstOrDefault(r => r.ErgazomenosId == item.Id);
                        if (req != null)
                        {
                            cell.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(90);
                            cell.AddAttribute(91, "Class", " w-100");
                            cell.AddAttribute(92, "FilterOperator", StringFilterOperator.Contains);
                            cell.AddAttribute(93, "Filterable", true);
                            cell.AddAttribute(94, "AutoClose", false);
                            cell.AddAttribute(95, "Data", Etiketes);
                            cell.AddAttribute(96, "ValueField", "Key");
                            cell.AddAttribute(97, "TextField", "Value");
                            cell.AddAttribute(98, "Placeholder", "Επιλογή...");
                            cell.AddAttribute(99, "ClearButton", true);
                            // Binds straight to the request's own EtiketesIds. Edits made in this
                            // row therefore change RequestLst, which is what OnActionClicked
                            // sends.
                            cell.AddAttribute(100, "Value", req.EtiketesIds);
                            cell.AddAttribute(101, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, (List<int> value) => { req.EtiketesIds = value; }));
                            cell.AddAttribute(102, "ValueExpression", (Expression<Func<List<int>>>)(() => req.EtiketesIds));
                            cell.CloseComponent();
                        }
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(104);
                    columns.AddAttribute(105, "Field", "");
                    columns.AddAttribute(106, "Title", "Προσθήκη ετικέτας σε ενεργή σύμβαση");
                    columns.AddAttribute(107, "Width", "80px");
                    columns.AddAttribute(108, "Locked", true);
                    columns.AddAttribute(109, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var item = context as ErgazomenosProsopikoListDto;
                        var req = RequestLst.FirstOrDefault(r => r.ErgazomenosId == item.Id);
                        if (req != null)
                        {
                            cell.OpenElement(110, "div");
                            cell.AddAttribute(111, "class", "d-flex justify-content-center");
                            cell.OpenComponent<TelerikCheckBox<bool>>(112);
                            // The per-employee flag for the "active contract" column. Like the
                            // labels, it is stored on the matching request and sent with it.
                            cell.AddAttribute(113, "Value", req.UseEnergiSimvasi);
                            cell.AddAttribute(114, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { req.UseEnergiSimvasi = value; }));
                            cell.AddAttribute(115, "ValueExpression", (Expression<Func<bool>>)(() => req.UseEnergiSimvasi));
                            cell.CloseComponent();
                            cell.CloseElement();
                        }
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(117);
                    columns.AddAttribute(118, "Field", "");
                    columns.AddAttribute(119, "Title", "");
                    columns.AddAttribute(120, "Width", "80px");
                    columns.AddAttribute(121, "Locked", true);
                    columns.AddAttribute(122, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var item = context as ErgazomenosProsopikoListDto;
                        cell.OpenElement(123, "button");
                        cell.AddAttribute(124, "class", "my-0 btn btn-sm btn-outline-danger");
                        // Each row captures its own item.Id, so the trash button removes that
                        // employee and its request through RemoveErgazomeno.
                        cell.AddAttribute(125, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => { RemoveErgazomeno(item.Id); }));
                        cell.AddMarkupContent(126, "<i class=\"fas fa-trash-alt\"></i>");
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();
                }));
                // Stores the grid instance in Grid on each render so Rebind calls reach the live
                // component.
                builder.AddComponentReferenceCapture(127, component => Grid = (TelerikGrid<ErgazomenosProsopikoListDto>)component);
                builder.CloseComponent();
            }
            else if (SelectedErgazomenoi == null || !SelectedErgazomenoi.Any())
            {
                // Reached only when SelectedErgazomenoi is null, because an empty list takes the
                // grid branch above.
                builder.AddMarkupContent(128, "<div class=\"alert alert-warning\">Δεν έχετε επιλέξει Εργαζομένους.</div>");
            }

            if (Errors != null && Errors.Any())
            {
                builder.OpenElement(129, "div");
                builder.AddAttribute(130, "class", "col-12 mt-2 mb-1");
                builder.OpenComponent<ErrorList>(131);
                builder.AddAttribute(132, "Errors", Errors);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(133, "div");
            builder.AddAttribute(134, "class", "col-md-12 d-flex flex-column justify-content-center align-items-center");
            builder.OpenElement(135, "button");
            builder.AddAttribute(136, "type", "button");
            // The submit button is disabled while there are no requests, so an empty list is never
            // posted.
            builder.AddAttribute(137, "disabled", !RequestLst.Any());
            builder.AddAttribute(138, "class", "mt-2 btn btn-primary");
            builder.AddAttribute(139, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnActionClicked));
            builder.AddContent(140, "Προσθήκη ετικετών");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // Employee picker modal. ErgazomenosList runs in Select mode without reports or extra
            // default filters. Its completion event hands the chosen list to
            // OnSelectedErgazomenoiChanged, which also closes the modal.
            builder.OpenComponent<Modal>(142);
            builder.AddAttribute(143, "FixedWidth", "95%");
            builder.AddAttribute(144, "FixedHeight", "95%");
            builder.AddAttribute(145, "IsOpen", IsErgazomenoiModalOpen);
            builder.AddAttribute(146, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsErgazomenoiModalOpen = false; }));
            builder.AddAttribute(147, "ChildContent", (RenderFragment)(content =>
            {
                content.OpenComponent<ErgazomenosList>(148);
                content.AddAttribute(149, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
                content.AddAttribute(150, "ShowReportsAndActions", false);
                content.AddAttribute(151, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, OnSelectedErgazomenoiChanged));
                content.AddAttribute(152, "SelectAdditionalFiltersByDefault", false);
                content.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Posts the whole RequestLst and handles three outcomes. A non-empty response keeps only
        /// the failing employees. An empty response counts as success and clears the page. A null
        /// response changes nothing, and the old Errors remain.
        /// </summary>
        private async Task OnActionClicked()
        {
            var response = await MazikesEnergiesHttpService.MazikiProsthikiEtiketasSeSimvaseis(RequestLst);
            if (response != null && response.Any())
            {
                Errors = response;
                // Filters both lists by the error ids so they stay in step. For example, with
                // employees 4, 7 and 9 and one error for 7, only employee 7 and its request
                // remain, ready for a retry.
                RequestLst = RequestLst.Where(e => Errors.Any(er => er.ErgazomenosId == e.ErgazomenosId)).ToList();
                SelectedErgazomenoi = SelectedErgazomenoi.Where(e => Errors.Any(er => er.ErgazomenosId == e.Id)).ToList();
            }
            else if (response != null)
            {
                // On success the selection, requests and errors are all cleared before the toast
                // is shown.
                RemoveAllErgazomenous();
                Toaster.Success("Η ενέργεια ολοκληρώθηκε με επιτυχία");
            }
            // Needed because the response is handled after an await, so the state changes must be
            // shown explicitly.
            StateHasChanged();
        }

        /// <summary>
        /// Replaces the three lists with new empty ones instead of clearing them, then rebinds the
        /// grid, if it exists, to the new empty data.
        /// </summary>
        private void RemoveAllErgazomenous()
        {
            Errors = new List<MazikiEnergeiaErrorDto>();
            SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>();
            RequestLst = new List<EisagogiEtiketasRequestDto>();
            Grid?.Rebind();
            StateHasChanged();
        }

        /// <summary>
        /// Removes the employee and its request by id. If no match exists, FirstOrDefault returns
        /// null and List.Remove(null) just returns false, so nothing changes.
        /// </summary>
        private void RemoveErgazomeno(int ergId)
        {
            // Errors are reset, since they describe a selection that no longer exists.
            Errors = new List<MazikiEnergeiaErrorDto>();
            SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.Id == ergId));
            RequestLst.Remove(RequestLst.FirstOrDefault(e => e.ErgazomenosId == ergId));

            Grid?.Rebind();
            StateHasChanged();
        }

        private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> ergazomenoiList)
        {
            // The selection from the modal replaces the current selection outright, with the
            // requests of the employees it no longer holds.
            SelectedErgazomenoi = ergazomenoiList;
            // Drops the requests of employees no longer in the new selection. Employees who stay
            // keep their existing request, with any labels and flag already edited.
            RequestLst.RemoveAll(r => !ergazomenoiList.Any(e => e.Id == r.ErgazomenosId));
            foreach (var ergazomenos in ergazomenoiList)
            {
                // Only employees without a request get a new one, so reselecting an employee never
                // creates a duplicate request.
                if (!RequestLst.Any(r => r.ErgazomenosId == ergazomenos.Id))
                {
                    // New requests start with the general labels selected at that moment.
                    RequestLst.Add(new EisagogiEtiketasRequestDto { ErgazomenosId = ergazomenos.Id, EtiketesIds = GeneralEtiketesToAdd });
                }
            }
            Errors = new List<MazikiEnergeiaErrorDto>();
            IsErgazomenoiModalOpen = false;
            StateHasChanged();
        }

        /// <summary>
        /// Merges the general labels into every request without removing anything. For example,
        /// general {1, 2} and a row with {2, 5} gives {2, 5, 1}. Labels cleared from the general
        /// picker stay in the rows.
        /// </summary>
        private void OnEtiketesLstChange()
        {
            foreach (var req in RequestLst)
            {
                // Keeps only the general ids the request lacks, so AddRange never creates
                // duplicates.
                var newIds = GeneralEtiketesToAdd.Where(id => !req.EtiketesIds.Any(e => e == id)).ToList();
                req.EtiketesIds.AddRange(newIds);
                // Gives each request a new list of its own holding the merged ids. The per-row
                // multiselect then receives a different Value instance.
                req.EtiketesIds = new List<int>(req.EtiketesIds);
            }
            // Rebind makes the grid re-read the rows so the per-row pickers show the merged
            // labels.
            Grid.Rebind();
            StateHasChanged();
        }

    }
}
