/*
 * Shows the salary steps (Klimakia) of one chosen pay table, plus each step's pay and overtime
 * history. On first load, OnInitializedAsync fills a combo box with the available tables. Choosing
 * a table calls OnPinakasKlimakionChanged, which fetches the steps filtered by that table into
 * Subset. BuildRenderTree then draws either the grid of steps or an info or warning alert. The eye
 * button in a grid row sets SelectedKlimakio, which opens a modal with two history tabs. Closing
 * the modal clears SelectedKlimakio again, so that field alone decides whether the modal is open.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// Routable page that needs an authenticated user. Its whole UI is built by hand in
    /// BuildRenderTree, so every piece of state below becomes visible only through a re-render.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    [Authorize]
    [Route("/Diaxeirisi/Klimakia")]
    public class KlimakiaList : ComponentBase
    {
        /// <summary>
        /// Supplies the filtered page of steps (KlimakioDto) for the chosen table.
        /// </summary>
        [Inject] public MisthologioHttpService MisthologioHttpService { get; set; }
        /// <summary>
        /// Supplies the key/text pairs of pay tables that fill the combo box.
        /// </summary>
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        
        /// <summary>
        /// Null until OnInitializedAsync finishes, and the loader overlay is keyed on that null.
        /// </summary>
        public List<Pair<int, string>> PinakesKlimakionPairs { get; set; }
        /// <summary>
        /// The steps of the chosen table, or null when no table is chosen. It is also null when the
        /// service returned nothing.
        /// </summary>
        public Subset<KlimakioDto> Subset { get; set; }
        /// <summary>
        /// The step whose history the modal shows; non-null means the modal is open.
        /// </summary>
        public KlimakioDto SelectedKlimakio { get; set; }
        /// <summary>
        /// Kept apart from Subset so the page can tell "no table chosen yet" from "a table was
        /// chosen but no steps came back".
        /// </summary>
        public int? SelectedPinakasKlimakionId { get; set; }

        /// <summary>
        /// Blazor renders once before this await completes, so the first render sees a null list
        /// and shows the loader.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            PinakesKlimakionPairs = await PairsHttpService.GetPinakesKlimakion();
        }

        /// <summary>
        /// Runs whenever the combo box value changes, including when its clear button sends null.
        /// </summary>
        public async Task OnPinakasKlimakionChanged(int? id)
        {
            // A null id skips the request entirely, which resets the page to the "choose a table
            // first" alert.
            if(id.HasValue)
            {
                // Asks for the first 100 rows, unsorted, filtered by table id as a string. For
                // example, id 7 becomes the filter PinakasKlimakionId = "7". Any steps past the
                // hundredth are never fetched, and the grid only pages over what came back.
                var request = new SubsetRequest
                {
                    StartIndex = 0,
                    Length = 100,
                    Sorts = new List<PropertySort>(),
                    Filters = new List<PropertyFilter>
                    {
                        new PropertyFilter(nameof(KlimakioDto.PinakasKlimakionId),
                            id.ToString())
                    }
                };
                // Subset is replaced only after the request finishes, so the previous table's grid
                // stays on screen until then.
                Subset = await MisthologioHttpService.GetSubset(request);
            }
            else
            {
                Subset = null;
            }
            
            // Set after Subset so both values are in place before the explicit re-render below.
            SelectedPinakasKlimakionId = id;
            // Re-renders with the new Subset and selection, switching between the grid and the
            // alerts.
            StateHasChanged();
        }

        /// <summary>
        /// Sequence numbers must stay fixed for each source position so Blazor's diffing can match
        /// frames between renders. Renumbering or reusing them across different positions would
        /// make it patch the wrong elements.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
            {
                title.AddMarkupContent(2, "Κλιμάκια");
            }));
            builder.CloseComponent();

            // The overlay stays up only while the pay table list has not arrived. The steps
            // request does not trigger it.
            builder.OpenComponent<EgLoader>(4);
            builder.AddAttribute(5, "IsLoading", PinakesKlimakionPairs == null);
            builder.CloseComponent();

            builder.OpenElement(7, "section");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "card-header gradient-header py-1 d-flex flex-row justify-content-between");
            builder.AddMarkupContent(12, "<h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-file-signature mr-1\"></i>Κλιμάκια</h4>");
            // Each Pair is bound with Key as the value and Value as the shown text. Typing filters
            // the list by substring match.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(13);
            builder.AddAttribute(14, "Class", "col-4 p-0");
            builder.AddAttribute(15, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(16, "Data", PinakesKlimakionPairs);
            builder.AddAttribute(17, "ValueField", "Key");
            builder.AddAttribute(18, "TextField", "Value");
            // Only ValueChanged is wired, with no Value binding. Every pick or clear goes straight
            // to OnPinakasKlimakionChanged.
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<int?>(this, async (int? x) => await OnPinakasKlimakionChanged(x)));
            builder.AddAttribute(20, "Placeholder", "Επιλέξτε Μισθολογικό Πίνακα...");
            builder.AddAttribute(21, "Filterable", true);
            // Clearing sends a null value, which empties Subset and shows the info alert.
            builder.AddAttribute(22, "ClearButton", true);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "card-body");
            // The three branches are checked in order. A non-null Subset always wins and shows the
            // grid, even when its Data is empty.
            if (Subset != null)
            {
                builder.OpenComponent<TelerikGrid<KlimakioDto>>(26);
                // Paging and sorting run inside the grid over the rows already loaded.
                builder.AddAttribute(27, "Data", Subset.Data);
                builder.AddAttribute(28, "Pageable", true);
                builder.AddAttribute(29, "Sortable", true);
                builder.AddAttribute(30, "GridColumns", (RenderFragment)(columns =>
                {
                    columns.OpenComponent<GridColumn>(31);
                    columns.AddAttribute(32, "Title", "Περιγραφή");
                    columns.AddAttribute(33, "Field", nameof(KlimakioDto.Perigrafi));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(35);
                    columns.AddAttribute(36, "Title", "Έτη");
                    columns.AddAttribute(37, "Field", nameof(KlimakioDto.AnagkaiaEti));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(39);
                    columns.AddAttribute(40, "Title", "Βασικός Μισθός");
                    columns.AddAttribute(41, "Field", nameof(KlimakioDto.VasikosMisthos));
                    // The amount is formatted as currency in the current culture. The cast to
                    // KlimakioDto relies on the grid's Data being KlimakioDto rows.
                    columns.AddAttribute(42, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var klimakio = context as KlimakioDto;
                        cell.AddContent(43, klimakio.VasikosMisthos.ToString("C"));
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(45);
                    columns.AddAttribute(46, "Title", "Ωρομίσθιο");
                    columns.AddAttribute(47, "Field", nameof(KlimakioDto.Oromisthio));
                    columns.AddAttribute(48, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var klimakio = context as KlimakioDto;
                        cell.AddContent(49, klimakio.Oromisthio.ToString("C"));
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(51);
                    columns.AddAttribute(52, "Width", "100px");
                    columns.AddAttribute(53, "Title", "Υπερωρίες");
                    // An empty Field leaves this action column unbound to any property, so it only
                    // carries the button template.
                    columns.AddAttribute(54, "Field", "");
                    columns.AddAttribute(55, "Template", (RenderFragment<object>)(context => cell =>
                    {
                        var item = context as KlimakioDto;
                        cell.OpenElement(56, "button");
                        cell.AddAttribute(57, "type", "button");
                        cell.AddAttribute(58, "class", "btn btn-primary");
                        // Capturing the row in the lambda and creating the callback with this as
                        // receiver re-renders the page after the click. That re-render opens the
                        // modal, because IsOpen reads SelectedKlimakio.
                        cell.AddAttribute(59, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { SelectedKlimakio = item; }));
                        cell.AddMarkupContent(60, "<i class=\"fas fa-eye\"></i>");
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();
                }));
                builder.CloseComponent();
            }
            else if (!SelectedPinakasKlimakionId.HasValue)
            {
                // Reached when no table id is held, either at start or after the clear button.
                builder.AddMarkupContent(61, "<div class=\"alert alert-info\">\r\n                    Πρέπει πρώτα να επιλέξετε Πίνακα Κλιμακίων\r\n                </div>");
            }
            else if (SelectedPinakasKlimakionId.HasValue && Subset == null)
            {
                // Reached only when a table id is held but the service returned a null Subset.
                builder.AddMarkupContent(62, "<div class=\"alert alert-warning\">\r\n                    Δεν βρέθηκαν Κλιμάκια για τον Πίνακα Κλιμακίων που έχετε επιλέξει\r\n                </div>");
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Always part of the tree; its visibility is driven solely by IsOpen.
            builder.OpenComponent<Modal>(64);
            builder.AddAttribute(65, "WindowSize", "lg");
            // When nothing is selected, the null-conditional yields null and the concatenation
            // leaves just the prefix.
            builder.AddAttribute(66, "Title", "Ιστορικό Κλιμακίου " + SelectedKlimakio?.Perigrafi);
            // Opens the modal as soon as a row button sets SelectedKlimakio and closes it when
            // that field is cleared.
            builder.AddAttribute(67, "IsOpen", SelectedKlimakio != null);
            // Clears the selection when the modal reports it closed, so the next render keeps it
            // shut and a later click reopens it.
            builder.AddAttribute(68, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { SelectedKlimakio = null; }));
            // These fragments read SelectedKlimakio without a null check. They rely on being
            // invoked only while a step is selected.
            builder.AddAttribute(69, "ChildContent", (RenderFragment)(modal =>
            {
                modal.OpenComponent<TelerikTabStrip>(70);
                modal.AddAttribute(71, "ChildContent", (RenderFragment)(tabs =>
                {
                    tabs.OpenComponent<TabStripTab>(72);
                    tabs.AddAttribute(73, "Title", "Ιστορικό Ποσών");
                    tabs.AddAttribute(74, "ChildContent", (RenderFragment)(tab =>
                    {
                        tab.OpenComponent<TelerikGrid<KlimakioVasikosMisthosDto>>(75);
                        // Pay history of the selected step, with one row per period of basic
                        // salary and hourly rate.
                        tab.AddAttribute(76, "Data", SelectedKlimakio.KlimakioVasikoiMisthoi);
                        tab.AddAttribute(77, "Pageable", true);
                        tab.AddAttribute(78, "Sortable", true);
                        tab.AddAttribute(79, "GridColumns", (RenderFragment)(columns =>
                        {
                            columns.OpenComponent<GridColumn>(80);
                            columns.AddAttribute(81, "Title", "Ημ. Από");
                            columns.AddAttribute(82, "Field", nameof(KlimakioVasikosMisthosDto.ImerominiaApo));
                            columns.AddAttribute(83, "Template", (RenderFragment<object>)(context => cell =>
                            {
                                var misthos = context as KlimakioVasikosMisthosDto;
                                cell.AddContent(84, misthos.ImerominiaApo.ToShortDateString());
                            }));
                            columns.CloseComponent();

                            columns.OpenComponent<GridColumn>(86);
                            columns.AddAttribute(87, "Title", "Ημ. Εως");
                            columns.AddAttribute(88, "Field", nameof(KlimakioVasikosMisthosDto.ImerominiaEos));
                            columns.AddAttribute(89, "Template", (RenderFragment<object>)(context => cell =>
                            {
                                var misthos = context as KlimakioVasikosMisthosDto;
                                // An open-ended period has a null end date, and the
                                // null-conditional leaves the cell empty.
                                cell.AddContent(90, misthos.ImerominiaEos?.ToShortDateString());
                            }));
                            columns.CloseComponent();

                            columns.OpenComponent<GridColumn>(92);
                            columns.AddAttribute(93, "Title", "Βασικός Μισθός");
                            columns.AddAttribute(94, "Field", nameof(KlimakioVasikosMisthosDto.VasikosMisthos));
                            columns.AddAttribute(95, "Template", (RenderFragment<object>)(context => cell =>
                            {
                                var misthos = context as KlimakioVasikosMisthosDto;
                                cell.AddContent(96, misthos.VasikosMisthos.ToString("C"));
                            }));
                            columns.CloseComponent();

                            columns.OpenComponent<GridColumn>(98);
                            columns.AddAttribute(99, "Title", "Ωρομίσθιο");
                            columns.AddAttribute(100, "Field", nameof(KlimakioVasikosMisthosDto.Oromisthio));
                            columns.AddAttribute(101, "Template", (RenderFragment<object>)(context => cell =>
                            {
                                var misthos = context as KlimakioVasikosMisthosDto;
                                cell.AddContent(102, misthos.Oromisthio.ToString("C"));
                            }));
                            columns.CloseComponent();
                        }));
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();

                    tabs.OpenComponent<TabStripTab>(104);
                    tabs.AddAttribute(105, "Title", "Ιστορικό Ποσών Υπερωριών");
                    tabs.AddAttribute(106, "ChildContent", (RenderFragment)(tab =>
                    {
                        // Collects the distinct overtime type descriptions in first-seen order, so
                        // each type gets its own heading and grid. For example, rows typed A, B, A
                        // give the headings A then B.
                        var typoiYperorion = SelectedKlimakio.OromisthiaYperorion
                            .Select(x => x.TyposYperoriasPerigrafi)
                            .Distinct()
                            .ToList();
                        foreach (var typosYperorias in typoiYperorion)
                        {
                            // Picks the rows of one type, sorted by kind id. In the A, B, A
                            // example, the A grid gets two rows and the B grid one.
                            var oromisthia = SelectedKlimakio.OromisthiaYperorion
                                .Where(x => x.TyposYperoriasPerigrafi == typosYperorias)
                                .OrderBy(x => x.EidosYperoriasId)
                                .ToList();

                            // Every loop pass reuses the same sequence numbers. This is allowed
                            // for repeated content, and Blazor matches each group's frames by
                            // position within the loop.
                            tab.OpenElement(107, "div");
                            tab.AddAttribute(108, "class", "my-2");
                            tab.OpenElement(109, "h6");
                            tab.AddAttribute(110, "class", "font-weight-bold");
                            tab.AddContent(111, typosYperorias);
                            tab.CloseElement();
                            tab.CloseElement();

                            // A separate grid per overtime type, each paging and sorting only its
                            // own rows.
                            tab.OpenComponent<TelerikGrid<KlimakioOromisthioYperoriasDto>>(113);
                            tab.AddAttribute(114, "Data", oromisthia);
                            tab.AddAttribute(115, "Pageable", true);
                            tab.AddAttribute(116, "Sortable", true);
                            tab.AddAttribute(117, "GridColumns", (RenderFragment)(columns =>
                            {
                                columns.OpenComponent<GridColumn>(118);
                                columns.AddAttribute(119, "Title", "Είδος Υπερωρίας");
                                columns.AddAttribute(120, "Field", nameof(KlimakioOromisthioYperoriasDto.EidosYperoriasPerigrafi));
                                columns.CloseComponent();

                                columns.OpenComponent<GridColumn>(122);
                                columns.AddAttribute(123, "Width", "100px");
                                columns.AddAttribute(124, "Title", "Ωρομίσθιο (Ενεργού Ιστορικού)");
                                columns.AddAttribute(125, "Field", nameof(KlimakioOromisthioYperoriasDto.Oromisthio));
                                // Hourly overtime rate shown as currency in the current culture.
                                columns.AddAttribute(126, "Template", (RenderFragment<object>)(context => cell =>
                                {
                                    var oromisthio = context as KlimakioOromisthioYperoriasDto;
                                    cell.AddContent(127, oromisthio.Oromisthio.ToString("C"));
                                }));
                                columns.CloseComponent();

                                columns.OpenComponent<GridColumn>(129);
                                columns.AddAttribute(130, "Title", "Ημ. Από");
                                columns.AddAttribute(131, "Field", nameof(KlimakioOromisthioYperoriasDto.ImerominiaApo));
                                columns.AddAttribute(132, "Template", (RenderFragment<object>)(context => cell =>
                                {
                                    var oromisthio = context as KlimakioOromisthioYperoriasDto;
                                    cell.AddContent(133, oromisthio.ImerominiaApo.ToShortDateString());
                                }));
                                columns.CloseComponent();

                                columns.OpenComponent<GridColumn>(135);
                                columns.AddAttribute(136, "Title", "Ημ. Εως");
                                columns.AddAttribute(137, "Field", nameof(KlimakioOromisthioYperoriasDto.ImerominiaEos));
                                columns.AddAttribute(138, "Template", (RenderFragment<object>)(context => cell =>
                                {
                                    var oromisthio = context as KlimakioOromisthioYperoriasDto;
                                    // As in the pay history tab, a missing end date renders as an
                                    // empty cell.
                                    cell.AddContent(139, oromisthio.ImerominiaEos?.ToShortDateString());
                                }));
                                columns.CloseComponent();
                            }));
                            tab.CloseComponent();
                        }
                    }));
                    tabs.CloseComponent();
                }));
                modal.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}
