/*
 * Renders an editable, paged list of SymvasiParametroiYpologismouMisthodosiasDto records, with a
 * header and add button, one row per record on the current page, a pager and a delete confirmation
 * dialog. Paging state, view models and the add/delete operations come from the
 * CollapsablePagedList base; this class supplies the markup and the page slicing. Each row shows a
 * one-line summary or a full form, chosen by the row view model's IsCollapsed flag. Form controls
 * write straight into item.Model, so edits change the in-memory DTOs that CollapsableVM and
 * PageData hold. Delete is two steps: the trash button sets IdToDelete, which shows the dialog,
 * and only its confirm path calls DeleteEntity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi {

    /// <summary>
    /// The base class gives the paging and collapsing members used below: PageData, CollapsableVM,
    /// Page, PageSize, IsPagedList, IsCollapsableList, NewDtoId, IdToDelete, OnAddItemClicked and
    /// DeleteEntity. Each entry in PageData wraps a DTO in Model and carries its own IsCollapsed
    /// flag, so rows collapse independently.
    /// </summary>
    [Layout(typeof(LayoutChooser))]
    public class SymvasiParametroiYpologismouMisthodosiasList : FenraRo.AnthropinoDynamiko.FrontEnd.Components.CollapsablePagedList<
                                                                        SymvasiParametroiYpologismouMisthodosiasDto,
                                                                        FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels.CollapsableViewModel<SymvasiParametroiYpologismouMisthodosiasDto>> {

        [Parameter] public List<SymvasiParametroiYpologismouMisthodosiasDto> SymvasiParametroiOmadas { get; set; }

        [Inject] private OmadaYpologismouMisthodosiasHttpService _omadaYpologismouMisthodosiasHttpService { get; set; }

        [Inject] private PairsProsopikoHttpService _pairsHttpService { get; set; }

        private List<Pair<int, string>> TroposYpologismouOronErgasiasPairs { get; set; }

        /// <summary>
        /// Holds the enum key/description pairs for the ProelefsiVasikouMisthou combo boxes. It is
        /// filled once in OnInitialized and then reused on every render, so the list is not rebuilt
        /// per row or per render.
        /// </summary>
        private List<Pair<int, string>> ProelefsiVasikiMisthouPairs { get; set; }

        /// <summary>
        /// Builds the pair lists once per component instance, before the first render.
        /// BuildRenderTree reads ProelefsiVasikiMisthouPairs directly, so the list must exist
        /// before rendering starts.
        /// </summary>
        protected override void OnInitialized() {
            TroposYpologismouOronErgasiasPairs = EnumHelper.GetDescriptionsList<TroposYpologismouOronErgasias>();
            ProelefsiVasikiMisthouPairs = EnumHelper.GetDescriptionsList<ProelefsiVasikouMisthou>();
        }



        /// <summary>
        /// Runs each time the parent passes parameters. The base runs first, so anything it
        /// prepares for paging is in place before the rest of this method and the following render.
        /// </summary>
        protected override void OnParametersSet() {
            base.OnParametersSet();

            _addDtos(PageData);
            // Asks for a re-render so the rows reflect the page data as it stands after the
            // parameter update.
            StateHasChanged();
        }

        /// <summary>
        /// Handles the header's add button. It builds an empty DTO whose only set value is the Id
        /// from NewDtoId, then awaits the base's OnAddItemClicked to put it into the list. Every
        /// other field starts at its type default, for example a nullable date left empty.
        /// </summary>
        public async Task OnAddItemHandler() {
            var symvasiParametroiYpologismouMisthodosiasDto = new SymvasiParametroiYpologismouMisthodosiasDto {
                Id = NewDtoId
            };

            await OnAddItemClicked(symvasiParametroiYpologismouMisthodosiasDto);
        }

        /// <summary>
        /// Handles the pager's PageChanged event: it stores the new page number and slices that
        /// page from the full CollapsableVM list. Example: page 3 with PageSize 10 skips 20 items
        /// and takes items 21 to 30. On a last page holding only 4 items, Take returns just those
        /// 4. For page 1 or lower the skip count is zero or negative, and Skip then returns the
        /// list from its start.
        /// </summary>
        public override void OnPageChanged(int page) {
            Page = page;
            // ToList copies the slice into a new list. The rows render from PageData, while the
            // pager's total still counts every item in CollapsableVM.
            PageData = CollapsableVM.Skip((Page - 1) * PageSize)
                .Take(PageSize).ToList();

            _addDtos(PageData);
            // The page change may come from outside this component's own event flow, so this
            // explicit call makes sure the new slice is drawn.
            StateHasChanged();
        }




        private void _addDtos(List<FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels.CollapsableViewModel<SymvasiParametroiYpologismouMisthodosiasDto>> pageData) {
            if (pageData != null) {
                var anyDtos = pageData.Any();
            }
        }

        /// <summary>
        /// Draws the full component on each render. The sequence numbers are fixed literals tied to
        /// each call site, and the same numbers repeat on every loop pass. Keep them constant and
        /// increasing in source order when editing, or the diff will not match frames across
        /// renders and inputs may lose state.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder) {
            // Header bar: a flex row holding the section title on the left and the add button
            // pushed to the right by ml-auto.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "col-md-12 d-flex align-items-center justify-content-between");
            __builder.OpenElement(2, "h6");
            __builder.AddAttribute(3, "class", "taldevel-underlined-panel-header mt-1");
            __builder.AddMarkupContent(4, "<span>Παράμετροι Σύμβασης Υπολογισμού Μισθοδοσίας</span>\r\n        ");
            __builder.OpenElement(5, "button");
            __builder.AddAttribute(6, "class", "btn btn-primary ml-auto my-auto");
            __builder.AddAttribute(7, "type", "button");
            // The callback has this component as its receiver, so after OnAddItemHandler's task
            // completes the component re-renders and shows the new item.
            __builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddItemHandler));
            __builder.AddMarkupContent(9, "<i class=\"fa fa-plus\"></i> Προσθήκη\r\n        ");
            __builder.CloseElement();
            __builder.CloseElement();
            // These three closes end the button, the h6 and the header div, in that order.
            __builder.CloseElement();

            // The null-conditional Any() skips the row loop both when PageData is null and when it
            // is empty. In both cases the pager and the dialog below still render.
            if (PageData?.Any() == true) {
                foreach (var item in PageData) {
                    // Each row shell: an outer full-width div, then a row div holding either the
                    // summary or the form in eleven columns, plus a one-column delete cell.
                    __builder.OpenElement(10, "div");
                    __builder.AddAttribute(11, "class", "col-md-12 px-3");
                    __builder.OpenElement(12, "div");
                    __builder.AddAttribute(13, "class", "row taldevel-list-item mb-2");

                    // The summary is shown only when the item is collapsed and the list allows
                    // collapsing. If IsCollapsableList is false, every row shows the full form,
                    // whatever its IsCollapsed value.
                    if (item.IsCollapsed && IsCollapsableList) {
                        __builder.OpenElement(14, "div");
                        __builder.AddAttribute(15, "class", "d-flex collapsed mx-2 p-1 col-md-11");
                        // The lambda captures the loop's item, and each foreach pass has its own
                        // variable, so a click toggles only the row that was clicked. Clicking
                        // anywhere on the summary expands it.
                        __builder.AddAttribute(16, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { item.IsCollapsed = !item.IsCollapsed; }));
                        __builder.OpenElement(17, "span");
                        __builder.AddAttribute(18, "class", "mr-2");
                        __builder.AddMarkupContent(19, "<b>Από:</b> ");
                        // Dates are shown day/month/year, for example 5 March 2024 as 05/03/2024.
                        __builder.AddContent(20, item.Model.ImerominiaApo.ToString("dd/MM/yyyy"));
                        __builder.CloseElement();
                        __builder.AddMarkupContent(21, "\r\n                        ");
                        __builder.OpenElement(22, "span");
                        __builder.AddAttribute(23, "class", "mr-2");
                        __builder.AddMarkupContent(24, "<b>Έως:</b> ");
                        // ImerominiaEos is nullable. An open-ended record shows " - " instead of a
                        // date.
                        __builder.AddContent(25, item.Model.ImerominiaEos.HasValue ? item.Model.ImerominiaEos.Value.ToString("dd/MM/yyyy") : " - ");
                        __builder.CloseElement();
                        __builder.AddMarkupContent(26, "\r\n                        ");
                        __builder.OpenElement(27, "span");
                        __builder.AddAttribute(28, "class", "mr-2");
                        __builder.AddMarkupContent(29, "<b>Είδος Σύμβασης:</b> ");
                        __builder.AddContent(30, item.Model.EidosSimvasisPerigrafi);
                        __builder.CloseElement();
                        __builder.AddMarkupContent(31, "\r\n                        ");
                        __builder.OpenElement(32, "span");
                        __builder.AddAttribute(33, "class", "mr-2");
                        __builder.AddMarkupContent(34, "<b>Προέλευση Β.Μ:</b> ");
                        // EnumHelper.GetDescription turns the stored enum value into its display
                        // description, the same descriptions that fill the combo box list.
                        __builder.AddContent(35, EnumHelper.GetDescription(item.Model.ProelefsiVasikouMisthou));
                        __builder.CloseElement();
                        __builder.AddMarkupContent(36, "\r\n                        ");
                        // The down chevron is markup only. Its click is caught by the summary
                        // div's handler above.
                        __builder.AddMarkupContent(37, "<span class=\"ml-auto mr-1\"><i class=\"fa fa-chevron-down\"></i></span>");
                        __builder.CloseElement();
                    } else {
                        // Expanded form: an eleven-column block whose inner row holds form groups
                        // of three columns each, then the weekly minutes table across the full
                        // width.
                        __builder.OpenElement(38, "div");
                        __builder.AddAttribute(39, "class", "col-md-11");
                        __builder.OpenElement(40, "div");
                        __builder.AddAttribute(41, "class", "row");

                        __builder.OpenElement(42, "div");
                        __builder.AddAttribute(43, "class", "form-group col-md-3");
                        __builder.AddMarkupContent(44, "<label>Από</label>\r\n                                ");
                        // The Value, ValueChanged and ValueExpression trio is the expanded form of
                        // two-way binding. ValueChanged writes the picked date into the DTO, and
                        // ValueExpression points validation at that same field.
                        __builder.OpenComponent<TelerikDatePicker<DateTime>>(45);
                        __builder.AddAttribute(46, "Value", item.Model.ImerominiaApo);
                        __builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => { item.Model.ImerominiaApo = value; }));
                        __builder.AddAttribute(48, "ValueExpression", (Expression<Func<DateTime>>)(() => item.Model.ImerominiaApo));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(49, "\r\n                            ");

                        __builder.OpenElement(50, "div");
                        __builder.AddAttribute(51, "class", "form-group col-md-3");
                        __builder.AddMarkupContent(52, "<label>Έως</label>\r\n                                ");
                        // This picker is typed DateTime? so the end date can be left empty or
                        // cleared, which matches the " - " shown in the summary.
                        __builder.OpenComponent<TelerikDatePicker<DateTime?>>(53);
                        __builder.AddAttribute(54, "Value", item.Model.ImerominiaEos);
                        __builder.AddAttribute(55, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => { item.Model.ImerominiaEos = value; }));
                        __builder.AddAttribute(56, "ValueExpression", (Expression<Func<DateTime?>>)(() => item.Model.ImerominiaEos));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(57, "\r\n                            ");

                        __builder.OpenElement(58, "div");
                        __builder.AddAttribute(59, "class", "form-group col-md-3");
                        __builder.AddMarkupContent(60, "<label>Προέλευση B.M</label>\r\n                                ");
                        // The combo box lists ProelefsiVasikiMisthouPairs, takes each item's Key
                        // as its value and Value as its text, and binds to the nullable enum on
                        // the model, so "no selection" is null.
                        __builder.OpenComponent<TelerikComboBox<Pair<int, string>, ProelefsiVasikouMisthou?>>(61);
                        __builder.AddAttribute(62, "Class", "w-100");
                        __builder.AddAttribute(63, "FilterOperator", StringFilterOperator.Contains);
                        __builder.AddAttribute(64, "Data", ProelefsiVasikiMisthouPairs);
                        __builder.AddAttribute(65, "ValueField", "Key");
                        __builder.AddAttribute(66, "TextField", "Value");
                        __builder.AddAttribute(67, "Placeholder", "Επιλoγή...");
                        // With AllowCustom off, only listed pairs can be chosen. Filterable with
                        // Contains matches typed text anywhere in the description.
                        __builder.AddAttribute(68, "AllowCustom", false);
                        __builder.AddAttribute(69, "Filterable", true);
                        __builder.AddAttribute(70, "Value", item.Model.ProelefsiVasikouMisthou);
                        __builder.AddAttribute(71, "ValueChanged", EventCallback.Factory.Create<ProelefsiVasikouMisthou?>(this, (ProelefsiVasikouMisthou? value) => { item.Model.ProelefsiVasikouMisthou = value; }));
                        __builder.AddAttribute(72, "ValueExpression", (Expression<Func<ProelefsiVasikouMisthou?>>)(() => item.Model.ProelefsiVasikouMisthou));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(73, "\r\n                            ");

                        __builder.OpenElement(74, "div");
                        __builder.AddAttribute(75, "class", "form-group col-md-3");
                        __builder.AddMarkupContent(76, "<label>ΣΥΜΒΑΣΗ(TODO)</label>\r\n                                ");
                        __builder.OpenComponent<TelerikComboBox<Pair<int, string>, ProelefsiVasikouMisthou?>>(77);
                        __builder.AddAttribute(78, "Class", "w-100");
                        __builder.AddAttribute(79, "FilterOperator", StringFilterOperator.Contains);
                        __builder.AddAttribute(80, "Data", ProelefsiVasikiMisthouPairs);
                        __builder.AddAttribute(81, "ValueField", "Key");
                        __builder.AddAttribute(82, "TextField", "Value");
                        __builder.AddAttribute(83, "Placeholder", "Επιλoγή...");
                        __builder.AddAttribute(84, "AllowCustom", false);
                        __builder.AddAttribute(85, "Filterable", true);
                        __builder.AddAttribute(86, "Enabled", false);
                        __builder.AddAttribute(87, "Value", item.Model.ProelefsiVasikouMisthou);
                        __builder.AddAttribute(88, "ValueChanged", EventCallback.Factory.Create<ProelefsiVasikouMisthou?>(this, (ProelefsiVasikouMisthou? value) => { item.Model.ProelefsiVasikouMisthou = value; }));
                        __builder.AddAttribute(89, "ValueExpression", (Expression<Func<ProelefsiVasikouMisthou?>>)(() => item.Model.ProelefsiVasikouMisthou));
                        __builder.CloseComponent();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(90, "\r\n                            ");

                        __builder.OpenElement(91, "div");
                        __builder.AddAttribute(92, "class", "form-group col-md-3");
                        __builder.AddMarkupContent(93, "<label>Λεπτά Ημερησίως από Μετάπτωση</label>\r\n                                ");
                        // A text input bound by hand: FormatValue writes the current number into
                        // the value attribute, and the binder converts the text back on change.
                        __builder.OpenElement(94, "input");
                        __builder.AddAttribute(95, "class", "form-control");
                        __builder.AddAttribute(96, "type", "text");
                        __builder.AddAttribute(97, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasAnaImeraMetaptosi));
                        // CreateBinder fires on the change event, so the model updates when the
                        // field loses focus or Enter is pressed, not on each keystroke. The target
                        // is int?, so clearing the box stores null.
                        __builder.AddAttribute(98, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => { item.Model.LeptaErgasiasAnaImeraMetaptosi = value; }, item.Model.LeptaErgasiasAnaImeraMetaptosi));
                        // Names "value" as the attribute the onchange handler updates, which lets
                        // the renderer keep the browser's value and its own in step after the user
                        // types.
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(99, "\r\n                            ");

                        __builder.OpenElement(100, "div");
                        __builder.AddAttribute(101, "class", "form-group col-md-3");
                        __builder.AddMarkupContent(102, "<label>Λεπτά Μηνιάιως από  Μετάπτωση</label>\r\n                                ");
                        __builder.OpenElement(103, "input");
                        __builder.AddAttribute(104, "class", "form-control");
                        __builder.AddAttribute(105, "type", "text");
                        __builder.AddAttribute(106, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasAnaMinaMetaptosi));
                        // Same manual binding as the daily field above, writing to
                        // LeptaErgasiasAnaMinaMetaptosi; an empty box stores null here too.
                        __builder.AddAttribute(107, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => { item.Model.LeptaErgasiasAnaMinaMetaptosi = value; }, item.Model.LeptaErgasiasAnaMinaMetaptosi));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(108, "\r\n                            ");

                        // Weekly table: a two-row header, with a title spanning seven columns and
                        // then one column per weekday from Monday to Sunday, over a single body
                        // row of seven inputs in that order.
                        __builder.OpenElement(109, "div");
                        __builder.AddAttribute(110, "class", "col-md-12");
                        __builder.OpenElement(111, "table");
                        __builder.AddAttribute(112, "class", "table table-bordered table-striped table-sm");
                        __builder.AddAttribute(113, "style", "text-align:center");
                        __builder.AddMarkupContent(114, "<thead><tr><th colspan=\"7\">ΛΕΠΤΑ ΑΝΑ ΗΜΕΡΑ</th></tr>\r\n                                        <tr><th>Δευτέρα</th>\r\n                                            <th>Τρίτη</th>\r\n                                            <th>Τετάρτη</th>\r\n                                            <th>Πέμπτη</th>\r\n                                            <th>Παρασκευή</th>\r\n                                            <th style=\"color: cornflowerblue\">Σάββατο</th>\r\n                                            <th style=\"color: firebrick\">Κυριακή</th></tr></thead>\r\n                                    ");
                        __builder.OpenElement(115, "tbody");
                        __builder.OpenElement(116, "tr");

                        __builder.OpenElement(117, "td");
                        __builder.OpenElement(118, "input");
                        __builder.AddAttribute(119, "class", "form-control");
                        __builder.AddAttribute(120, "type", "text");
                        __builder.AddAttribute(121, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasDeftera));
                        // The weekday fields bind a non-nullable int, unlike the two fields above,
                        // so an empty box has no null to store. The same binding repeats for each
                        // of the seven day columns below.
                        __builder.AddAttribute(122, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasDeftera = value; }, item.Model.LeptaErgasiasDeftera));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(123, "\r\n                                            ");

                        __builder.OpenElement(124, "td");
                        __builder.OpenElement(125, "input");
                        __builder.AddAttribute(126, "class", "form-control");
                        __builder.AddAttribute(127, "type", "text");
                        __builder.AddAttribute(128, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasTriti));
                        __builder.AddAttribute(129, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasTriti = value; }, item.Model.LeptaErgasiasTriti));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(130, "\r\n                                            ");

                        __builder.OpenElement(131, "td");
                        __builder.OpenElement(132, "input");
                        __builder.AddAttribute(133, "class", "form-control");
                        __builder.AddAttribute(134, "type", "text");
                        __builder.AddAttribute(135, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasTetarti));
                        __builder.AddAttribute(136, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasTetarti = value; }, item.Model.LeptaErgasiasTetarti));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(137, "\r\n                                            ");

                        __builder.OpenElement(138, "td");
                        __builder.OpenElement(139, "input");
                        __builder.AddAttribute(140, "class", "form-control");
                        __builder.AddAttribute(141, "type", "text");
                        __builder.AddAttribute(142, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasPempti));
                        __builder.AddAttribute(143, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasPempti = value; }, item.Model.LeptaErgasiasPempti));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(144, "\r\n                                            ");

                        __builder.OpenElement(145, "td");
                        __builder.OpenElement(146, "input");
                        __builder.AddAttribute(147, "class", "form-control");
                        __builder.AddAttribute(148, "type", "text");
                        __builder.AddAttribute(149, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasParaskevi));
                        __builder.AddAttribute(150, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasParaskevi = value; }, item.Model.LeptaErgasiasParaskevi));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(151, "\r\n                                            ");

                        __builder.OpenElement(152, "td");
                        __builder.OpenElement(153, "input");
                        __builder.AddAttribute(154, "class", "form-control");
                        __builder.AddAttribute(155, "type", "text");
                        __builder.AddAttribute(156, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasSavvato));
                        __builder.AddAttribute(157, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasSavvato = value; }, item.Model.LeptaErgasiasSavvato));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.AddMarkupContent(158, "\r\n                                            ");

                        __builder.OpenElement(159, "td");
                        __builder.OpenElement(160, "input");
                        __builder.AddAttribute(161, "class", "form-control");
                        __builder.AddAttribute(162, "type", "text");
                        __builder.AddAttribute(163, "value", BindConverter.FormatValue(item.Model.LeptaErgasiasKyriaki));
                        __builder.AddAttribute(164, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => { item.Model.LeptaErgasiasKyriaki = value; }, item.Model.LeptaErgasiasKyriaki));
                        __builder.SetUpdatesAttributeName("value");
                        __builder.CloseElement();
                        __builder.CloseElement();

                        // These six closes end, in order: the tr, the tbody, the table, the
                        // table's wrapper div, the form's inner row div and the eleven-column form
                        // div.
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.CloseElement();

                        // The collapse button is drawn only in collapsible lists. Without it an
                        // expanded row could not be collapsed again, since only the summary's
                        // click expands.
                        if (IsCollapsableList) {
                            __builder.OpenElement(165, "span");
                            __builder.AddAttribute(166, "class", "collapse-button");
                            __builder.AddAttribute(167, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { item.IsCollapsed = !item.IsCollapsed; }));
                            __builder.AddMarkupContent(168, "<i class=\"fa fa-chevron-up\"></i>");
                            __builder.CloseElement();
                        }
                    }

                    // Delete cell, drawn for collapsed and expanded rows alike.
                    __builder.OpenElement(169, "div");
                    __builder.AddAttribute(170, "class", "col-md-1 d-flex align-items-center justify-content-center");
                    __builder.OpenElement(171, "button");
                    __builder.AddAttribute(172, "class", "btn btn-primary btn-danger mx-2 mt-2");
                    __builder.AddAttribute(173, "type", "button");
                    // Clicking only records the row's Id. The re-render this triggers makes the
                    // dialog visible, and nothing is deleted until the dialog is confirmed.
                    __builder.AddAttribute(174, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IdToDelete = item.Model.Id; }));
                    __builder.AddMarkupContent(175, "<i class=\"fas fa-trash-alt\"></i>");
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                    // This closes the row div and then the outer div opened at the top of the loop
                    // pass, so each item's markup is self-contained.
                    __builder.CloseElement();
                }
            }

            // Total is the count of the whole CollapsableVM list, not of the current page, so the
            // pager can work out the page count. Example: 23 items with PageSize 10 gives 3 pages.
            if (IsPagedList) {
                __builder.OpenComponent<TelerikPager>(176);
                __builder.AddAttribute(177, "Class", "mx-2");
                __builder.AddAttribute(178, "Total", CollapsableVM.Count);
                __builder.AddAttribute(179, "PageSize", PageSize);
                __builder.AddAttribute(180, "Page", Page);
                // The pager's PageChanged is routed to OnPageChanged, which slices the new page.
                __builder.AddAttribute(181, "PageChanged", EventCallback.Factory.Create<int>(this, (int page) => { OnPageChanged(page); }));
                __builder.CloseComponent();
            }

            // One dialog serves the whole list. Its visibility comes only from IdToDelete, so any
            // row's trash button opens it for that row's Id.
            __builder.OpenComponent<ConfirmationDialog>(182);
            // Confirming calls the base's DeleteEntity, which acts on the Id held in IdToDelete.
            __builder.AddAttribute(183, "OnConfirm", EventCallback.Factory.Create(this, DeleteEntity));
            __builder.AddAttribute(184, "Visible", IdToDelete.HasValue);
            // Cancelling clears IdToDelete, which hides the dialog on the next render and leaves
            // the list unchanged.
            __builder.AddAttribute(185, "OnCancel", EventCallback.Factory.Create(this, () => { IdToDelete = null; }));
            __builder.AddAttribute(186, "ConfirmText", "Είστε σίγουροι για τη διαγραφή;");
            __builder.AddAttribute(187, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            __builder.CloseComponent();
        }
    }
}
