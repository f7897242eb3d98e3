/*
 * Shows a pageable, sortable grid of Ergani files that the server fetches one page at a time, with
 * a filter card and a delete confirmation dialog. Filter controls write into the inherited
 * SubsetRequest, either directly or through OnFilterChanged and SetDateRangeFilter. LoadSubset
 * then sends that request through ArcheiaErganiHttpService to fill Subset for the grid's OnRead
 * handler. When ErgazomenosId is set, the list is pre-filtered to that one employee, and the
 * filter card, the create link and the delete buttons are left out. Deleting is a two-step
 * exchange: setting IdToDelete opens the dialog, and confirming runs DeleteRow.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergani
{
    /// <summary>
    /// Reached through this route, ErgazomenosId is never supplied, so the full list with its
    /// filter card is shown.
    /// </summary>
    [Authorize, Layout(typeof(LayoutChooser)), Route("/ArcheiaErgani")]
    public class ArcheiaErganiList : BaseList<ErganiArcheioDto>
    {
        [Inject] public ArcheiaErganiHttpService ArcheiaErganiHttpService { get; set; }
        /// <summary>
        /// Supplies the key/text pairs for the file-type combo box, loaded once in
        /// OnInitializedAsync.
        /// </summary>
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Switches the page into its per-employee mode; every ErgazomenosId check in the render
        /// code branches on whether this is null.
        /// </summary>
        [Parameter] public int? ErgazomenosId { get; set; }

        /// <summary>
        /// Null until OnInitializedAsync finishes loading it, so the combo box may first render
        /// with no data.
        /// </summary>
        public List<Pair<int, string>> TypoiArcheiouErganiPairs { get; set; }

        /// <summary>
        /// Holds the id of the row awaiting delete confirmation; the dialog is visible exactly
        /// while this is non-null.
        /// </summary>
        public int? IdToDelete { get; set; }

        /// <summary>
        /// Text filter keyed "Perigrafi"; the getter yields null while SubsetRequest is null.
        /// </summary>
        public string? PerigrafiFilter
        {
            get => SubsetRequest?.GetFilterSingle<string?>("Perigrafi");
            // The rendered description input does not bind to this property; its onchange handler
            // passes the text straight to OnFilterChanged.
            set => SubsetRequest.SetFilter("Perigrafi", value);
        }
        public int? TyposArcheiouErganiFilter
        {
            get => SubsetRequest?.GetFilterSingle<int?>("TyposArcheiouErgani");
            // Setting the property starts a filter change rather than storing anything, so the
            // getter reflects the new value only once OnFilterChanged has updated SubsetRequest. A
            // cleared combo box (null) passes a null string. The InvokeAsync task is not awaited,
            // so the setter returns before the change completes.
            set => InvokeAsync(async () => await OnFilterChanged(new("TyposArcheiouErgani", value?.ToString())));
        }
        public bool? AnartithikeFilter
        {
            get => SubsetRequest?.GetFilterSingle<bool?>("Anartithike");
            // Same pattern as the file-type filter; a true or false choice is sent as its bool
            // string form, and clearing sends null.
            set => InvokeAsync(async () => await OnFilterChanged(new("Anartithike", value?.ToString())));
        }
        /// <summary>
        /// Local backing fields for the posting-date range, kept outside SubsetRequest so that both
        /// bounds can be sent together as one range filter.
        /// </summary>
        private DateTime? apoImProtAnartisis;
        private DateTime? eosImProtAnartisis;
        public DateTime? ApoImProtAnartisisFilter
        {
            get => apoImProtAnartisis;
            // This only stores the date. The range reaches the request when the
            // picker's OnChange runs OnDateRangeChanged.
            set => apoImProtAnartisis = value;
        }
        public DateTime? EosImProtAnartisisFilter
        {
            get => eosImProtAnartisis;
            set => eosImProtAnartisis = value;
        }
        /// <summary>
        /// Writes the posting protocol number directly into the request without triggering a
        /// reload; no control in this page's render tree binds to it.
        /// </summary>
        public string? ArProtAnartisisFilter
        {
            get => SubsetRequest?.GetFilterSingle<string?>("ArProtAnartisis");
            set => SubsetRequest.SetFilter("ArProtAnartisis", value?.ToString());
        }
        public DateTime? ImerominiaElegxouSymvaseonFilter
        {
            get => SubsetRequest?.GetFilterSingle<DateTime?>("ImerominiaElegxouSymvaseon");
            // The date goes into the request as a four-digit year, two-digit month and two-digit
            // day, the same form the picker's OnChange handler sends later.
            set => SubsetRequest.SetFilter("ImerominiaElegxouSymvaseon", value?.ToString("yyyy-MM-dd"));
        }

        /// <summary>
        /// Sets the initial filters and sort and loads the type pairs; InitialFilters and
        /// InitialSorts are assigned before the first await.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            // In per-employee mode, the filter "ergazomenoiIds" holds a one-element id array,
            // encoded by FilterHelper into the value form the request expects.
            if (ErgazomenosId != null) InitialFilters = new() { new("ergazomenoiIds", FilterHelper.EnumerableToPropertyFilterValue(new int[] { ErgazomenosId.Value })) };
            // Sorts by CreationTime with the flag set to true, the same default in both modes.
            InitialSorts = new List<PropertySort>() { new("CreationTime", true) };

            TypoiArcheiouErganiPairs = await PairsHttpService.GetEnumPairs("TyposArcheiouErgani");
        }

        /// <summary>
        /// Forwards the current SubsetRequest, with its filters, sorts and paging, to the HTTP
        /// service, and replaces Subset with the returned page.
        /// </summary>
        public async override Task LoadSubset()
        {
            Subset = await ArcheiaErganiHttpService.GetListSubset(SubsetRequest);
        }

        /// <summary>
        /// Runs from the dialog's OnConfirm; it does nothing if the id was already cleared.
        /// </summary>
        private async Task DeleteRow()
        {
            if (IdToDelete != null)
            {
                await ArcheiaErganiHttpService.Delete((int)IdToDelete);
                // Clearing the id before the reload hides the dialog on the next render and stops
                // a second confirm from deleting again.
                IdToDelete = null;
                ReloadGridData();
            }
        }

        /// <summary>
        /// Runs after either posting-date picker changes and sends both current bounds under the
        /// key "ImProtAnartisis"; either bound may be null, which leaves that side of the range
        /// open.
        /// </summary>
        private Task OnDateRangeChanged() => SetDateRangeFilter("ImProtAnartisis", ApoImProtAnartisisFilter, EosImProtAnartisisFilter);

        /// <summary>
        /// Builds the page by hand. Each sequence number is a fixed constant at its call site, and
        /// the renderer uses these numbers to match elements between renders, so they must stay
        /// constant and unique within each builder when the markup is edited.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Αρχεία Εργάνη")));
            builder.CloseComponent();

            builder.OpenElement(4, "section");
            // The whole filter card is rendered only in the full-list mode.
            if (ErgazomenosId == null)
            {
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "card mt-0 mb-0");
                builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex align-items-center justify-content-between\"><h4 class=\"card-title my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
                builder.OpenElement(8, "div");
                builder.AddAttribute(9, "class", "card-body");

                builder.OpenElement(10, "div");
                builder.AddAttribute(11, "class", "row");

                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "form-group col");
                builder.AddMarkupContent(14, "<label>Τύπος Αρχείου</label>");
                // The combo box's value field is the pair's int key, so the selected type arrives
                // as a nullable int and is cleared back to null.
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(15);
                builder.AddAttribute(16, "class", "w-100");
                builder.AddAttribute(17, "Filterable", true);
                builder.AddAttribute(18, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(19, "Data", TypoiArcheiouErganiPairs);
                builder.AddAttribute(20, "ValueField", "Key");
                builder.AddAttribute(21, "TextField", "Value");
                builder.AddAttribute(22, "ShowClearButton", true);
                builder.AddAttribute(23, "Value", TyposArcheiouErganiFilter);
                builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<int?>(this, v => TyposArcheiouErganiFilter = v));
                builder.AddAttribute(25, "ValueExpression", (Expression<Func<int?>>)(() => TyposArcheiouErganiFilter));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(27, "div");
                builder.AddAttribute(28, "class", "form-group col");
                builder.AddMarkupContent(29, "<label>Περιγραφή</label>");
                builder.OpenElement(30, "input");
                builder.AddAttribute(31, "class", "form-control");
                // A null event value becomes an empty string, so an emptied box sends "" instead
                // of null.
                builder.AddAttribute(32, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async e => await OnFilterChanged(new("Perigrafi", e?.Value?.ToString() ?? ""))));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(34, "div");
                builder.AddAttribute(35, "class", "form-group col");
                builder.AddMarkupContent(36, "<label>Ημ. Ελέγχου Συμβάσεων</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(37);
                builder.AddAttribute(38, "class", "form-control");
                // ValueChanged runs first and stores the date in the request; OnChange then passes
                // the formatted date, or "" if the picker was cleared, to OnFilterChanged.
                builder.AddAttribute(39, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new("ImerominiaElegxouSymvaseon", ImerominiaElegxouSymvaseonFilter?.ToString("yyyy-MM-dd") ?? ""))));
                builder.AddAttribute(40, "Value", ImerominiaElegxouSymvaseonFilter);
                builder.AddAttribute(41, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, v => ImerominiaElegxouSymvaseonFilter = v));
                builder.AddAttribute(42, "ValueExpression", (Expression<Func<DateTime?>>)(() => ImerominiaElegxouSymvaseonFilter));
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "row");

                builder.OpenElement(46, "div");
                builder.AddAttribute(47, "class", "form-group col");
                builder.AddMarkupContent(48, "<label>Αναρτήθηκε</label>");
                // Uses UIUtils.YesNoPairs, so the selected value is a nullable bool that matches
                // AnartithikeFilter.
                builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(49);
                builder.AddAttribute(50, "class", "w-100");
                builder.AddAttribute(51, "Filterable", true);
                builder.AddAttribute(52, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(53, "Data", UIUtils.YesNoPairs);
                builder.AddAttribute(54, "ValueField", "Key");
                builder.AddAttribute(55, "TextField", "Value");
                builder.AddAttribute(56, "ShowClearButton", true);
                builder.AddAttribute(57, "Value", AnartithikeFilter);
                builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<bool?>(this, v => AnartithikeFilter = v));
                builder.AddAttribute(59, "ValueExpression", (Expression<Func<bool?>>)(() => AnartithikeFilter));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(61, "div");
                builder.AddAttribute(62, "class", "form-group col");
                builder.AddMarkupContent(63, "<label>Από Ημ. Ανάρτησης</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(64);
                builder.AddAttribute(65, "class", "form-control");
                // Only the fixed field changes when a bound is picked; the range reaches the
                // request only through this OnChange callback.
                builder.AddAttribute(66, "OnChange", EventCallback.Factory.Create<object>(this, OnDateRangeChanged));
                builder.AddAttribute(67, "Value", ApoImProtAnartisisFilter);
                builder.AddAttribute(68, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, v => ApoImProtAnartisisFilter = v));
                builder.AddAttribute(69, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoImProtAnartisisFilter));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(71, "div");
                builder.AddAttribute(72, "class", "form-group col");
                builder.AddMarkupContent(73, "<label>Έως Ημ. Ανάρτησης</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(74);
                builder.AddAttribute(75, "class", "form-control");
                builder.AddAttribute(76, "OnChange", EventCallback.Factory.Create<object>(this, OnDateRangeChanged));
                builder.AddAttribute(77, "Value", EosImProtAnartisisFilter);
                builder.AddAttribute(78, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, v => EosImProtAnartisisFilter = v));
                builder.AddAttribute(79, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosImProtAnartisisFilter));
                builder.CloseComponent();
                builder.CloseElement();

                // These three closes end the second filter row, the card body and the filter card,
                // in that order.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "card");
            builder.OpenElement(82, "div");
            builder.AddAttribute(83, "class", "card-header gradient-header d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(84, "<h4 class=\"card-title\"><i class=\"fas fa-file-export mr-1\"></i> Αρχεία Εργάνη</h4>");
            // The create link points to the edit route with id 0 and is offered only in the
            // full-list mode.
            if (ErgazomenosId == null)
            {
                builder.OpenComponent<NavLink>(85);
                builder.AddAttribute(86, "class", "btn btn-outline-light btn-sm my-auto");
                builder.AddAttribute(87, "href", "ArcheiaErgani/0");
                builder.AddAttribute(88, "ChildContent", (RenderFragment)(link => link.AddMarkupContent(89, "<i class=\"fas fa-plus\"></i> Δημιουργία")));
                builder.CloseComponent();
            }
            builder.CloseElement();

            builder.OpenElement(91, "div");
            builder.AddAttribute(92, "class", "card-body");
            // The loader shows the inherited IsLoading flag; the grid's own loader container is
            // turned off, so this is the only loading indicator.
            builder.OpenComponent<EgLoader>(93);
            builder.AddAttribute(94, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<TelerikGrid<ErganiArcheioDto>>(96);
            builder.AddAttribute(97, "EnableLoaderContainer", false);
            builder.AddAttribute(98, "SelectionMode", GridSelectionMode.Multiple);
            builder.AddAttribute(99, "Resizable", true);
            builder.AddAttribute(100, "Pageable", true);
            builder.AddAttribute(101, "Sortable", true);
            builder.AddAttribute(102, "Reorderable", true);
            builder.AddAttribute(103, "PageSize", SelectedPageSize);
            // The grid loads its data through the inherited ReadItems handler on each page, sort
            // or read request, and so drives LoadSubset indirectly.
            builder.AddAttribute(104, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(105, "GridColumns", (RenderFragment)BuildGridColumns);
            // Captures the grid instance into the inherited Grid property so the base list can act
            // on it, for example when ReloadGridData runs.
            builder.AddComponentReferenceCapture(163, grid => Grid = (TelerikGrid<ErganiArcheioDto>)grid);
            builder.CloseComponent();

            builder.OpenElement(165, "div");
            builder.AddAttribute(166, "class", "d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(167, "<div class=\"d-flex align-items-center\"></div>");
            builder.OpenComponent<EgMultiToggleButton>(168);
            builder.AddAttribute(169, "Data", AvailablePageSizes);
            builder.AddAttribute(170, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            // Page-size choices come from AvailablePageSizes, and the selected size is handed to
            // the inherited PageSizeChanged.
            builder.AddAttribute(171, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
            builder.CloseComponent();
            builder.CloseElement();
            // Closes the page-size bar's card body, the grid card and the section opened at the
            // top, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Rendered outside the section, so it is present in both modes, but only a delete
            // button, shown in the full-list mode, can make it visible.
            builder.OpenComponent<ConfirmationDialog>(173);
            builder.AddAttribute(174, "OnConfirm", EventCallback.Factory.Create(this, DeleteRow));
            builder.AddAttribute(175, "Visible", IdToDelete != null);
            // Cancel only clears the pending id; this hides the dialog and deletes nothing.
            builder.AddAttribute(176, "OnCancel", EventCallback.Factory.Create(this, _ => IdToDelete = null));
            builder.AddAttribute(177, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το αρχείο ΕΑΠ;");
            builder.AddAttribute(178, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// Produces the grid's column set as a separate fragment whose sequence numbers fill the
        /// range between the grid attributes and its reference capture.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(106);
            columns.AddAttribute(107, "Field", "Perigrafi");
            columns.AddAttribute(108, "Title", "Περιγραφή");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(110);
            columns.AddAttribute(111, "Field", "TyposArcheiouErgani");
            columns.AddAttribute(112, "Title", "Τύπος Αρχείου");
            columns.AddAttribute(113, "Width", "200px");
            // Displays the server-supplied description instead of the raw TyposArcheiouErgani
            // value that the column sorts by.
            columns.AddAttribute(114, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as ErganiArcheioDto;
                cell.AddContent(115, item.TyposArcheiouErganiDescription);
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(117);
            columns.AddAttribute(118, "Field", "ImerominiaElegxouSymvaseon");
            columns.AddAttribute(119, "Title", "Ημ. Ελέγχου");
            columns.AddAttribute(120, "Width", "150px");
            columns.AddAttribute(121, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as ErganiArcheioDto;
                // A missing date shows " - "; otherwise the day comes first, then month and year,
                // separated by slashes.
                cell.AddContent(122, item.ImerominiaElegxouSymvaseon?.ToString("dd/MM/yyyy") ?? " - ");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(124);
            columns.AddAttribute(125, "Field", "Anartithike");
            columns.AddAttribute(126, "Title", "Αναρτήθηκε");
            columns.AddAttribute(127, "Width", "120px");
            columns.AddAttribute(128, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as ErganiArcheioDto;
                // Renders a green check or a red cross icon as raw markup depending on the
                // Anartithike flag.
                cell.AddContent(129, (MarkupString)(item.Anartithike ? "<i class='fas fa-check text-success'></i>" : "<i class='fas fa-times text-danger'></i>"));
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(131);
            columns.AddAttribute(132, "Field", "ArProtAnartisis");
            columns.AddAttribute(133, "Title", "Aρ.Πρωτ.Ανάρτησης");
            columns.AddAttribute(134, "Width", "180px");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(136);
            columns.AddAttribute(137, "Field", "ImProtAnartisis");
            columns.AddAttribute(138, "Title", "Ημ.Πρωτ.Ανάρτησης");
            columns.AddAttribute(139, "Width", "180px");
            columns.AddAttribute(140, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as ErganiArcheioDto;
                cell.AddContent(141, item.ImProtAnartisis?.ToString("dd/MM/yyyy") ?? " - ");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(143);
            columns.AddAttribute(144, "Field", "PlithosErgazomenon");
            columns.AddAttribute(145, "Title", "Εργαζόμενοι");
            columns.AddAttribute(146, "Width", "120px");
            columns.CloseComponent();

            // This actions column has no Field, and sorting and resizing are turned off, so it
            // only hosts the buttons.
            columns.OpenComponent<GridColumn>(148);
            columns.AddAttribute(149, "Title", "Ενέργειες");
            columns.AddAttribute(150, "Width", "100px");
            columns.AddAttribute(151, "Resizable", false);
            columns.AddAttribute(152, "Sortable", false);
            columns.AddAttribute(153, "Template", (RenderFragment<object>)(context => cell =>
            {
                var itm = context as ErganiArcheioDto;
                cell.OpenElement(154, "a");
                cell.AddAttribute(155, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                cell.AddAttribute(156, "href", $"/ArcheiaErgani/{itm.Id}");
                // In per-employee mode the link opens in a new tab and shows a directions icon;
                // otherwise it opens in place with an edit icon.
                cell.AddAttribute(157, "target", ErgazomenosId != null ? "_blank" : "");
                cell.AddContent(158, (MarkupString)(ErgazomenosId != null ? "<i class='fas fa-directions'></i>" : "<i class='fas fa-edit'></i>"));
                cell.CloseElement();
                // A delete button appears only in the full-list mode and only for rows whose
                // Anartithike flag is false.
                if (ErgazomenosId == null && !itm.Anartithike)
                {
                    cell.OpenElement(159, "button");
                    cell.AddAttribute(160, "class", "my-0 btn btn-sm btn-outline-danger");
                    // Clicking only records the row id; the deletion itself waits for the
                    // confirmation dialog.
                    cell.AddAttribute(161, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, e => IdToDelete = itm.Id));
                    cell.AddMarkupContent(162, "<i class=\"fas fa-trash-alt\"></i>");
                    cell.CloseElement();
                }
            }));
            columns.CloseComponent();
        }
    }
}
