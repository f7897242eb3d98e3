/*
 * Shows a filtered, paged, sortable grid of MoriodotisiErgazomenosListDto rows, with two rows of
 * filter inputs, a status legend, a page-size toggle and a delete confirmation dialog. Parameters
 * from the parent become initial filters in OnInitializedAsync. The status pairs fetched there
 * feed both the status multiselect and the legend. Each filter input reads its current value back
 * from SubsetRequest and sends edits through the inherited OnFilterChanged, while LoadSubset fills
 * Subset from the list service. One piece of state, IdToDelete, ties the trash buttons to the
 * confirmation dialog. Editing a row's interview score asks the server for that row's new total.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Moriodotiseis {
    /// <summary>
    /// Layout is picked by LayoutChooser. As a BaseList for MoriodotisiErgazomenosListDto rows, the
    /// class inherits filter state, paging and grid reading, and supplies the data call and the
    /// markup itself.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class MoriodotiseisErgazomenoiList : BaseList<MoriodotisiErgazomenosListDto> {

        /// <summary>
        /// When set, limits the list to one MoriodotisiId through an initial filter. It is read
        /// only in OnInitializedAsync, so a later change to it does not change the filter.
        /// </summary>
        [Parameter]
        public int? MoriodotisiId { get; set;}

        /// <summary>
        /// Used only to decide which columns the non-employee layout shows. It may be null: that
        /// hides the Axiologisis column and shows the Allon column.
        /// </summary>
        [Parameter]
        public MoriodotisiDetailDto Model { get; set; }

        /// <summary>
        /// When set, this both filters the list to one employee and switches the grid to the
        /// per-employee column layout. The filter is read once at initialisation, but the layout
        /// switch is re-evaluated on every render.
        /// </summary>
        [Parameter]
        public int? ErgazomenosId { get; set;}

        /// <summary>
        /// Checked on every parameter set. While it stays true, each parameter update from the
        /// parent reloads the grid data, including the first call after initialisation.
        /// </summary>
        [Parameter]
        public bool ReloadErgazomenous { get; set;}

        /// <summary>
        /// An optional filter. The value is sent by member name, because ToString on an enum value
        /// yields the name rather than the number.
        /// </summary>
        [Parameter]
        public MoriodotisiEidosThesis? EidosThesis {get; set;}

        /// <summary>
        /// Serves the page query, the delete, and the score recalculation for single rows.
        /// </summary>
        [Inject]
        private MoriodotiseisErgazomenoiHttpService _moriodotiseisErgazomenoiHttpService {get; set;}

        [Inject]
        private MoriodotiseisHttpService _moriodotiseisHttpService {get; set;}

        /// <summary>
        /// Supplies the key and text pairs for KatastasiYpologismou, used by the status filter and
        /// the legend.
        /// </summary>
        [Inject]
        private PairsProsopikoHttpService _pairsHttpService {get; set;}

        [Inject]
        private IToaster _toaster {get; set;}

        /// <summary>
        /// Loaded once in OnInitializedAsync. Until that call returns it is null, so the
        /// multiselect gets null Data and the legend's null check skips the badges.
        /// </summary>
        private List<Pair<int, string>> KatastaseisPairs {get; set;}
        /// <summary>
        /// The id of the row waiting for delete confirmation. It is non-null exactly while the
        /// ConfirmationDialog is shown.
        /// </summary>
        private int? IdToDelete {get; set;}
        
        /// <summary>
        /// Computed from ErgazomenosId on each read, so it follows the current parameter value on
        /// every render.
        /// </summary>
        bool IsKartelaErgazomenouView => ErgazomenosId.HasValue;

        /// <summary>
        /// Filters are added before the first await, so they are already in InitialFilters when
        /// Blazor renders during that await. For example, ErgazomenosId = 42 adds a filter named
        /// "ErgazomenosId" with value "42", since nameof yields the property's own name.
        /// </summary>
        protected override async Task OnInitializedAsync() {
            if(ErgazomenosId.HasValue)
                InitialFilters.Add(new PropertyFilter(nameof(ErgazomenosId), ErgazomenosId.Value.ToString()));

            if(MoriodotisiId.HasValue)
                InitialFilters.Add(new PropertyFilter("MoriodotisiId", MoriodotisiId.Value.ToString()));

            if(EidosThesis.HasValue)
                InitialFilters.Add(new PropertyFilter("EidosThesis", EidosThesis.Value.ToString()));

            // Blazor renders once while this call is pending. OnParametersSet runs only after it
            // completes, so a reload triggered there already has the filters and the pairs.
            KatastaseisPairs = await _pairsHttpService.GetEnumPairs("KatastasiYpologismou");
        }

        /// <summary>
        /// Runs after OnInitializedAsync finishes, and again whenever the parent re-renders this
        /// component with parameters.
        /// </summary>
        protected override void OnParametersSet() {
            if(ReloadErgazomenous) {
                base.ReloadGridData();
            }
        }

        /// <summary>
        /// Replaces Subset with what the service returns for the current SubsetRequest.
        /// "GetListSubset" is passed through as the service's second argument.
        /// </summary>
        public override async Task LoadSubset() {
            Subset = await _moriodotiseisErgazomenoiHttpService.GetSubset<MoriodotisiErgazomenosListDto>(SubsetRequest, "GetListSubset");
        }

        /// <summary>
        /// Called from the interview-score cell's OnChange, after ValueChanged has already written
        /// the new score into the row. The whole row goes to the server, and the returned total
        /// overwrites SinolikiVathmologia on that same object; the total column shows it on the
        /// next render. If the call throws, the row keeps the new score and its old total.
        /// </summary>
        private async Task OnVathmologiaSinenteuxisChanged(MoriodotisiErgazomenosBaseDto dto) {
            dto.SinolikiVathmologia = await _moriodotiseisErgazomenoiHttpService.RecalculateVathmologia(dto);
        }

        /// <summary>
        /// Bound to the dialog's OnConfirm. It does nothing when no row is pending.
        /// </summary>
        private async Task DeleteMoriodotisiErgazomenos() {
            if(IdToDelete.HasValue) {
                // Deletes the employee entry of IdToDelete through the entries' service.
                // Clearing IdToDelete hides the confirmation dialog on the next render. The grid
                // is reloaded only after the delete call returns; if Delete throws, the id stays
                // set and the dialog stays open.
                await _moriodotiseisErgazomenoiHttpService.Delete(IdToDelete.Value);
                IdToDelete = null;
                ReloadGridData();
            }
            
        }

        /// <summary>
        /// The render tree is written by hand. Each sequence number is a constant tied to its
        /// source position, and Blazor's diff uses these numbers to match frames between renders.
        /// They must stay literal and in source order; gaps between them are allowed.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder) {
            builder.OpenElement(0, "div");

            // Shows loading state from the inherited IsLoading.
            builder.OpenComponent<EgLoader>(1);
            builder.AddAttribute(2, "IsLoading", IsLoading);
            builder.CloseComponent();

            // This section holds both filter rows.
            builder.OpenElement(4, "section");
            builder.AddAttribute(5, "class", "mt-1 mb-2");

            // first filter row
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "row form-group");

            // Each text filter follows one pattern. Its value is read back from SubsetRequest on
            // every render, so the box shows the filter currently applied. onchange fires when the
            // edit is committed (on blur or Enter), not on each keystroke, and sends the raw text
            // as a PropertyFilter under the given property name.
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "col");
            builder.AddMarkupContent(10, "<label>Επώνυμο</label>\r\n                ");
            builder.OpenElement(11, "input");
            builder.AddAttribute(12, "class", "form-control");
            builder.AddAttribute(13, "type", "text");
            builder.AddAttribute(14, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "ErgazomenosEponimo", true));
            builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("ErgazomenosEponimo", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "col");
            builder.AddMarkupContent(19, "<label>Όνομα</label>\r\n                ");
            builder.OpenElement(20, "input");
            builder.AddAttribute(21, "class", "form-control");
            builder.AddAttribute(22, "type", "text");
            builder.AddAttribute(23, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "ErgazomenosOnoma", true));
            builder.AddAttribute(24, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("ErgazomenosOnoma", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col");
            builder.AddMarkupContent(28, "<label>ΑΦΜ</label>\r\n                ");
            builder.OpenElement(29, "input");
            builder.AddAttribute(30, "class", "form-control");
            builder.AddAttribute(31, "type", "text");
            builder.AddAttribute(32, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "ErgazomenosAfm", true));
            builder.AddAttribute(33, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("ErgazomenosAfm", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col");
            builder.AddMarkupContent(37, "<label>Κωδικός Εργ.</label>\r\n                ");
            builder.OpenElement(38, "input");
            builder.AddAttribute(39, "class", "form-control");
            builder.AddAttribute(40, "type", "text");
            builder.AddAttribute(41, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "ErgazomenosKodikos", true));
            builder.AddAttribute(42, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("ErgazomenosKodikos", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "col");
            builder.AddMarkupContent(46, "<label>Κατάσταση</label>\r\n                ");
            // A multiselect over the status pairs that stores their int keys. The current
            // selection is read back from SubsetRequest as a list. On change,
            // FilterHelper.EnumerableToPropertyFilterValue turns the list of keys into a single
            // filter value under "Katastasi".
            builder.OpenComponent<TelerikMultiSelect<Pair<int, string>, int>>(47);
            builder.AddAttribute(48, "Class", "w-100");
            builder.AddAttribute(49, "Filterable", true);
            builder.AddAttribute(50, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(51, "Data", KatastaseisPairs);
            builder.AddAttribute(52, "ValueField", "Key");
            builder.AddAttribute(53, "TextField", "Value");
            builder.AddAttribute(54, "Placeholder", "Επιλογή...");
            // With AutoClose off, the dropdown stays open so several statuses can be picked in one
            // go.
            builder.AddAttribute(55, "AutoClose", false);
            builder.AddAttribute(56, "ClearButton", true);
            builder.AddAttribute(57, "Value", FilterHelper.GetFilterList<int>(SubsetRequest, "Katastasi", false));
            builder.AddAttribute(58, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, async e => {
                await OnFilterChanged(new PropertyFilter("Katastasi", FilterHelper.EnumerableToPropertyFilterValue<int>(e, false)));
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "col");
            builder.AddMarkupContent(62, "<label>Σφάλμα</label>\r\n                ");
            // A nullable bool combo over UIUtils.YesNoPairs. A chosen value is sent as "True" or
            // "False", from bool.ToString. Clearing it to null sends an empty string under
            // "echeiSfalma".
            builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(63);
            builder.AddAttribute(64, "Class", "w-100");
            builder.AddAttribute(65, "Data", UIUtils.YesNoPairs);
            builder.AddAttribute(66, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(67, "Placeholder", "Επιλογή...");
            builder.AddAttribute(68, "ValueField", "Key");
            builder.AddAttribute(69, "TextField", "Value");
            builder.AddAttribute(70, "Value", FilterHelper.GetFilterSingle<bool?>(SubsetRequest, "echeiSfalma", true));
            builder.AddAttribute(71, "ValueChanged", EventCallback.Factory.Create<bool?>(this, async e => {
                await OnFilterChanged(new PropertyFilter("echeiSfalma", e.HasValue ? e.Value.ToString() : ""));
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // second filter row
            builder.OpenElement(73, "div");
            // The score fields in this row send raw text. Nothing here parses or checks the text
            // before it becomes a filter value.
            builder.AddAttribute(74, "class", "row form-group");

            builder.OpenElement(75, "div");
            builder.AddAttribute(76, "class", "col");
            builder.AddMarkupContent(77, "<label>Προσόντα (ΑΠΟ-ΕΩΣ)</label>\r\n                ");
            builder.OpenElement(78, "input");
            builder.AddAttribute(79, "class", "form-control");
            builder.AddAttribute(80, "type", "text");
            builder.AddAttribute(81, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "VathmologiaProsonton", true));
            builder.AddAttribute(82, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("VathmologiaProsonton", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(84, "div");
            builder.AddAttribute(85, "class", "col");
            builder.AddMarkupContent(86, "<label>Εμπειρία (ΑΠΟ-ΕΩΣ)</label>\r\n                ");
            builder.OpenElement(87, "input");
            builder.AddAttribute(88, "class", "form-control");
            builder.AddAttribute(89, "type", "text");
            builder.AddAttribute(90, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "VathmologiaEmpeirias", true));
            builder.AddAttribute(91, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("VathmologiaEmpeirias", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(93, "div");
            builder.AddAttribute(94, "class", "col");
            builder.AddMarkupContent(95, "<label>Αξιολόγηση (ΑΠΟ-ΕΩΣ)</label>\r\n                ");
            builder.OpenElement(96, "input");
            builder.AddAttribute(97, "class", "form-control");
            builder.AddAttribute(98, "type", "text");
            builder.AddAttribute(99, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "VathmologiaAxiologisis", true));
            builder.AddAttribute(100, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("VathmologiaAxiologisis", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(102, "div");
            builder.AddAttribute(103, "class", "col");
            builder.AddMarkupContent(104, "<label>Συνέντευξη (ΑΠΟ-ΕΩΣ)</label>\r\n                ");
            builder.OpenElement(105, "input");
            builder.AddAttribute(106, "class", "form-control");
            builder.AddAttribute(107, "type", "text");
            builder.AddAttribute(108, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "VathmologiaSinenteuxis", true));
            builder.AddAttribute(109, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("VathmologiaSinenteuxis", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(111, "div");
            builder.AddAttribute(112, "class", "col");
            builder.AddMarkupContent(113, "<label>Άλλα (ΑΠΟ-ΕΩΣ)</label>\r\n                ");
            builder.OpenElement(114, "input");
            builder.AddAttribute(115, "class", "form-control");
            builder.AddAttribute(116, "type", "text");
            builder.AddAttribute(117, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "VathmologiaAllon", true));
            builder.AddAttribute(118, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("VathmologiaAllon", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(120, "div");
            builder.AddAttribute(121, "class", "col");
            builder.AddMarkupContent(122, "<label>Συνολο Βαθμ. (ΑΠΟ-ΕΩΣ)</label>\r\n                ");
            builder.OpenElement(123, "input");
            builder.AddAttribute(124, "class", "form-control");
            builder.AddAttribute(125, "type", "text");
            builder.AddAttribute(126, "value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "SinolikiVathmologia", true));
            builder.AddAttribute(127, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, async args => {
                await OnFilterChanged(new PropertyFilter("SinolikiVathmologia", args.Value.ToString()));
            }));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // grid
            builder.OpenComponent<TelerikGrid<MoriodotisiErgazomenosListDto>>(129);
            // Telerik's own loader overlay is turned off; EgLoader above shows loading instead.
            // OnRead sends every page, sort and filter request to the inherited ReadItems, and
            // PageSize follows SelectedPageSize, which the toggle below changes.
            builder.AddAttribute(130, "EnableLoaderContainer", false);
            builder.AddAttribute(131, "Pageable", true);
            builder.AddAttribute(132, "Sortable", true);
            builder.AddAttribute(133, "Resizable", true);
            builder.AddAttribute(134, "PageSize", SelectedPageSize);
            builder.AddAttribute(135, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(136, "SelectionMode", GridSelectionMode.Single);
            // The column set depends on IsKartelaErgazomenouView. The two branches use different
            // sequence numbers, so switching layout builds new columns instead of reusing frames.
            // The actions column after the branch is shared by both layouts.
            builder.AddAttribute(137, "GridColumns", (RenderFragment)(columns => {
                if(IsKartelaErgazomenouView) {
                    columns.OpenComponent<GridColumn>(138);
                    columns.AddAttribute(139, "Field", "Katastasi");
                    columns.AddAttribute(140, "Title", "#");
                    columns.AddAttribute(141, "Width", "80px");
                    // Each Template gets its row as object and casts it back to
                    // MoriodotisiErgazomenosListDto. The icon class joins the two helper results,
                    // e.g. icon X and colour Y give "X text-Y fa-lg".
                    columns.AddAttribute(142, "Template", (RenderFragment<object>)(context => cell => {
                        var item = context as MoriodotisiErgazomenosListDto;
                        cell.OpenElement(143, "div");
                        cell.AddAttribute(144, "class", "d-flex align-items-center justify-content-center");
                        cell.OpenElement(145, "i");
                        cell.AddAttribute(146, "class", YpologismosUtils.KatastasiYpologismouToIcon(item.Katastasi) + " text-" + YpologismosUtils.KatastasiYpologismouToColor(item.Katastasi) + " fa-lg");
                        cell.CloseElement();
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(148);
                    columns.AddAttribute(149, "Field", "MoriodotisiPerigrafi");
                    columns.AddAttribute(150, "Title", "Περιγραφή");
                    columns.AddAttribute(151, "Width", "250px");
                    // Links to the edit page by the row's MoriodotisiId, not by its own Id. The
                    // link text is MoriodotisiPerigrafi followed by MoriodotisiKatastasiPerigrafi
                    // in parentheses.
                    columns.AddAttribute(152, "Template", (RenderFragment<object>)(context => cell => {
                        var item = context as MoriodotisiErgazomenosListDto;
                        cell.OpenElement(153, "a");
                        cell.AddAttribute(154, "href", "/Moriodotiseis/Edit/" + item.MoriodotisiId.ToString());
                        cell.AddContent(155, item.MoriodotisiPerigrafi);
                        cell.AddContent(156, " (");
                        cell.AddContent(157, item.MoriodotisiKatastasiPerigrafi);
                        cell.AddContent(158, ")");
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(160);
                    columns.AddAttribute(161, "Field", "EidosThesis");
                    columns.AddAttribute(162, "Title", "Είδος Θέσης");
                    columns.AddAttribute(163, "Width", "150px");
                    columns.AddAttribute(164, "Template", (RenderFragment<object>)(context => cell => {
                        var item = context as MoriodotisiErgazomenosListDto;
                        // Shows the value's description from EnumHelper instead of the raw member
                        // name.
                        cell.AddContent(165, EnumHelper.GetDescription(item.EidosThesis));
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(167);
                    columns.AddAttribute(168, "Field", "SinolikiVathmologia");
                    columns.AddAttribute(169, "Title", "Συνολική Βαθμολογία");
                    columns.AddAttribute(170, "Width", "150px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(172);
                    columns.AddAttribute(173, "Field", "Scholia");
                    columns.AddAttribute(174, "Title", "Σχόλια");
                    columns.AddAttribute(175, "Width", "250px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(177);
                    columns.AddAttribute(178, "Field", "Sfalmata");
                    columns.AddAttribute(179, "Title", "Σφάλμα");
                    columns.AddAttribute(180, "Width", "250px");
                    columns.CloseComponent();
                } else {
                    // In the non-employee layout there is one row per employee: identity columns,
                    // score columns, and an editable interview score.
                    columns.OpenComponent<GridColumn>(181);
                    columns.AddAttribute(182, "Field", "Katastasi");
                    columns.AddAttribute(183, "Title", "#");
                    columns.AddAttribute(184, "Width", "80px");
                    columns.AddAttribute(185, "Template", (RenderFragment<object>)(context => cell => {
                        var item = context as MoriodotisiErgazomenosListDto;
                        cell.OpenElement(186, "div");
                        cell.AddAttribute(187, "class", "d-flex align-items-center justify-content-center");
                        cell.OpenElement(188, "i");
                        cell.AddAttribute(189, "class", YpologismosUtils.KatastasiYpologismouToIcon(item.Katastasi) + " text-" + YpologismosUtils.KatastasiYpologismouToColor(item.Katastasi) + " fa-lg");
                        cell.CloseElement();
                        cell.CloseElement();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(191);
                    columns.AddAttribute(192, "Field", "ErgazomenosKodikos");
                    columns.AddAttribute(193, "Title", "Κωδικός");
                    columns.AddAttribute(194, "Width", "100px");
                    columns.AddAttribute(195, "Template", (RenderFragment<object>)(context => cell => {
                        var item = context as MoriodotisiErgazomenosListDto;
                        // The code cell is rendered by ErgazomenosNavigation, which receives the
                        // employee id and the code text.
                        cell.OpenComponent<ErgazomenosNavigation>(196);
                        cell.AddAttribute(197, "ErgazomenosId", (int?)item.ErgazomenosId);
                        cell.AddAttribute(198, "Text", item.ErgazomenosKodikos);
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(200);
                    columns.AddAttribute(201, "Field", "ErgazomenosEponimo");
                    columns.AddAttribute(202, "Title", "Επώνυμο");
                    columns.AddAttribute(203, "Width", "200px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(205);
                    columns.AddAttribute(206, "Field", "ErgazomenosOnoma");
                    columns.AddAttribute(207, "Title", "Όνομα");
                    columns.AddAttribute(208, "Width", "150px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(210);
                    columns.AddAttribute(211, "Field", "ErgazomenosAfm");
                    columns.AddAttribute(212, "Title", "ΑΦΜ");
                    columns.AddAttribute(213, "Width", "100px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(215);
                    columns.AddAttribute(216, "Field", "VathmologiaProsonton");
                    columns.AddAttribute(217, "Title", "Προσόντα");
                    columns.AddAttribute(218, "Width", "100px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(220);
                    columns.AddAttribute(221, "Field", "VathmologiaEmpeirias");
                    columns.AddAttribute(222, "Title", "Εμπειρία");
                    columns.AddAttribute(223, "Width", "100px");
                    columns.CloseComponent();

                    // Shown only when Model is set and its flag is true. A null Model turns into
                    // false through ?? and hides the column.
                    if(Model?.MetraeiVathmologiaAxiologisis ?? false) {
                        columns.OpenComponent<GridColumn>(224);
                        columns.AddAttribute(225, "Field", "VathmologiaAxiologisis");
                        columns.AddAttribute(226, "Title", "Αξιολόγηση");
                        columns.AddAttribute(227, "Width", "100px");
                        columns.CloseComponent();
                    }

                    columns.OpenComponent<GridColumn>(228);
                    columns.AddAttribute(229, "Field", "VathmologiaSinenteuxis");
                    columns.AddAttribute(230, "Title", "Συνέντευξη");
                    columns.AddAttribute(231, "Width", "100px");
                    // The cell is bound two ways. ValueChanged stores each new value in the row,
                    // and OnChange, which Telerik raises when the edit is committed, recalculates
                    // the total. Decimals 2 limits the shown precision. ValueExpression tells the
                    // textbox which property it edits.
                    columns.AddAttribute(232, "Template", (RenderFragment<object>)(context => cell => {
                        var itm = context as MoriodotisiErgazomenosListDto;
                        cell.OpenComponent<TelerikNumericTextBox<decimal>>(233);
                        cell.AddAttribute(234, "Width", "90%");
                        cell.AddAttribute(235, "Decimals", 2);
                        cell.AddAttribute(236, "OnChange", EventCallback.Factory.Create<object>(this, async () => {
                            await OnVathmologiaSinenteuxisChanged(itm);
                        }));
                        cell.AddAttribute(237, "Value", itm.VathmologiaSinenteuxis);
                        cell.AddAttribute(238, "ValueChanged", EventCallback.Factory.Create<decimal>(this, (decimal value) => {
                            itm.VathmologiaSinenteuxis = value;
                        }));
                        cell.AddAttribute(239, "ValueExpression", (Expression<Func<decimal>>)(() => itm.VathmologiaSinenteuxis));
                        cell.CloseComponent();
                    }));
                    columns.CloseComponent();

                    // Hidden only when Model is set and MoriodotisiSistimaId equals 3. With a null
                    // Model the left side is null, null != 3 is true, and the column shows. With
                    // id 2 it shows; with id 3 it is hidden.
                    if(Model?.MoriodotisiSistimaId != 3) {
                        columns.OpenComponent<GridColumn>(240);
                        columns.AddAttribute(241, "Field", "VathmologiaAllon");
                        columns.AddAttribute(242, "Title", "Άλλα");
                        columns.AddAttribute(243, "Width", "100px");
                        columns.CloseComponent();
                    }

                    columns.OpenComponent<GridColumn>(244);
                    columns.AddAttribute(245, "Field", "SinolikiVathmologia");
                    columns.AddAttribute(246, "Title", "Βαθμ. Συνολική");
                    columns.AddAttribute(247, "Width", "100px");
                    columns.CloseComponent();

                    columns.OpenComponent<GridColumn>(249);
                    columns.AddAttribute(250, "Field", "Sfalmata");
                    columns.AddAttribute(251, "Title", "Σφάλμα");
                    columns.AddAttribute(252, "Width", "200px");
                    columns.CloseComponent();
                }

                // The shared actions column is locked, so it stays in place during horizontal
                // scrolling, and it cannot be resized.
                columns.OpenComponent<GridColumn>(253);
                columns.AddAttribute(254, "Field", "Id");
                columns.AddAttribute(255, "Title", "Ενέργειες");
                columns.AddAttribute(256, "Width", "100px");
                columns.AddAttribute(257, "Resizable", false);
                columns.AddAttribute(258, "Locked", true);
                columns.AddAttribute(259, "Template", (RenderFragment<object>)(context => cell => {
                    var itm = context as MoriodotisiErgazomenosListDto;
                    cell.OpenElement(260, "div");
                    cell.AddAttribute(261, "class", "d-flex align-items-center justify-content-center");
                    cell.OpenElement(262, "a");
                    // In the employee layout the view link opens a new tab; otherwise target is
                    // empty and the link opens in place. The link uses the row's own Id.
                    cell.AddAttribute(263, "target", IsKartelaErgazomenouView ? "_blank" : "");
                    cell.AddAttribute(264, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                    cell.AddAttribute(265, "href", $"/MoriodotiseisErgazomenoi/{itm.Id}");
                    cell.AddMarkupContent(266, "<i class=\"fas fa-eye\"></i>");
                    cell.CloseElement();
                    cell.AddMarkupContent(267, "\r\n                            ");
                    cell.OpenElement(268, "button");
                    cell.AddAttribute(269, "class", "my-0 btn btn-sm btn-outline-danger");
                    // Only marks the row. Once the handler finishes the component re-renders, and
                    // the dialog appears because IdToDelete now has a value. Nothing is deleted
                    // until the dialog is confirmed.
                    cell.AddAttribute(270, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => {
                        IdToDelete = itm.Id;
                    }));
                    cell.AddMarkupContent(271, "<i class=\"fas fa-trash-alt\"></i>");
                    cell.CloseElement();
                    cell.CloseElement();
                }));
                columns.CloseComponent();
            }));
            // Stores the grid instance in the inherited Grid property each time the reference is
            // captured.
            builder.AddComponentReferenceCapture(272, value => {
                Grid = (TelerikGrid<MoriodotisiErgazomenosListDto>)value;
            });
            builder.CloseComponent();

            // legend and page size
            builder.OpenElement(274, "div");
            builder.AddAttribute(275, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(276, "div");
            builder.AddAttribute(277, "class", "d-flex align-items-center");
            // The legend shows one badge per status pair and is skipped while the pairs are null
            // or empty. Each int key is cast to KatastasiYpologismou and passed to the same icon
            // and colour helpers as the status column, so legend and cells match. The sequence
            // numbers inside the loop repeat for each item, which is how Blazor expects loops to
            // be written.
            if(KatastaseisPairs?.Count > 0) {
                foreach(var d in KatastaseisPairs) {
                    builder.OpenElement(278, "span");
                    builder.AddAttribute(279, "class", "badge badge-light mr-1");
                    builder.OpenElement(280, "i");
                    builder.AddAttribute(281, "class", YpologismosUtils.KatastasiYpologismouToIcon((KatastasiYpologismou)d.Key) + " text-" + YpologismosUtils.KatastasiYpologismouToColor((KatastasiYpologismou)d.Key) + " fa-lg");
                    builder.CloseElement();
                    builder.AddMarkupContent(282, "\r\n                        ");
                    builder.OpenElement(283, "strong");
                    builder.AddContent(284, d.Value);
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();

            // The page-size toggle lists AvailablePageSizes and hands each selection to the
            // inherited PageSizeChanged.
            builder.OpenComponent<EgMultiToggleButton>(286);
            builder.AddAttribute(287, "Data", AvailablePageSizes);
            builder.AddAttribute(288, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(289, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => {
                await PageSizeChanged(ps);
            }));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // The delete confirmation is shown while IdToDelete is set. Confirm runs
            // DeleteMoriodotisiErgazomenos. Cancel clears the id, which hides the dialog on the
            // render that follows the callback.
            builder.OpenComponent<ConfirmationDialog>(291);
            builder.AddAttribute(292, "OnConfirm", EventCallback.Factory.Create(this, DeleteMoriodotisiErgazomenos));
            builder.AddAttribute(293, "Visible", IdToDelete.HasValue);
            builder.AddAttribute(294, "OnCancel", EventCallback.Factory.Create(this, (object _) => {
                IdToDelete = null;
            }));
            builder.AddAttribute(295, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Εργαζόμενο;");
            builder.AddAttribute(296, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

    }
}
