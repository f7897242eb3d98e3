/*
 * Renders one Blazor list page by hand in one of two layouts. With ErgazomenosId set, it lists one
 * employee's calculations; without it, it lists the employees of the calculation held in Model,
 * and it adds a filter card, result counters, row selection and bulk decision dialogs. The filter
 * controls write straight into component properties. Their OnChange handlers push PropertyFilter
 * values through OnFilterChanged or SetDateRangeFilter, and the grid asks ReadItems for each page.
 * Shared state ties the parts together: Model.LogosYpologismou decides which step and grade parts
 * appear, SelectedErgazomenoi carries the grid selection into the bulk dialogs, and IdToDelete and
 * the open flags drive the dialogs.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosErgazomenoiList : BaseList<YpologismosProsopikouErgazomenosListDto>
{
    /// <summary>
    /// Builds the page by hand. Two layouts come from one tree: with ErgazomenosId set, it lists
    /// one employee's calculations; without it, it lists every employee in the calculation in
    /// Model. Sequence numbers must stay unique and fixed per source position, or the diff may
    /// reuse the wrong frames and lose component state.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // The filter card appears only in the per-calculation layout, since the filters narrow the
        // employees of one calculation.
        if (!ErgazomenosId.HasValue)
        {
            // The outer card div stays open across the whole filter block. It closes only after
            // the last row of filters, so the Open and Close calls inside this branch must stay
            // balanced, or every frame after it would nest under the wrong parent.
            __builder.OpenElement(0, "div");
            __builder.AddAttribute(1, "class", "card mt-0 border");
            __builder.OpenElement(2, "div");
            __builder.AddAttribute(3, "class", "card-header text-light gradient-header d-flex align-items-center justify-content-between");
            // The heading is fixed text, so it goes out as one raw markup frame. The diff then
            // compares it as a single unit instead of walking separate h4 and i elements.
            __builder.AddMarkupContent(4, "<h4 class=\"card-title d-flex align-items-center\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4>");
            // This right-aligned container is always emitted, even when the buttons below are left
            // out. The header layout then keeps its two ends whether or not the calculation
            // qualifies.
            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "d-flex align-items-center justify-content-end");
            // The action and report buttons need a saved calculation (Id above zero) and a
            // Katastasi whose integer value is above 1. The null-conditional yields false when
            // Model is null, so the buttons are then hidden rather than throwing.
            if (Model?.Id > 0 && (int)Model.Katastasi > 1)
            {
                // The handler receives whatever Actions holds at render time. Because this
                // component exists only inside the condition, it is created and thrown away
                // whenever the condition flips, and any state it held is lost.
                __builder.OpenComponent<ActionsHandler>(7);
                __builder.AddAttribute(8, "Actions", Actions);
                __builder.CloseComponent();

                // The same report handler type is used twice, once for printouts and once for
                // Excel exports. Both get SubsetRequest, so the output follows the current
                // filters.
                __builder.OpenComponent<ReportsHandler<YpologismosProsopikouFormRequest>>(9);
                // YpologismosReports supplies the print entries. The handler gets no ButtonIcon or
                // ButtonClass, so it keeps its own defaults for those.
                __builder.AddAttribute(10, "ReportItems", YpologismosReports);
                __builder.AddAttribute(11, "SubsetRequest", SubsetRequest);
                __builder.AddAttribute(12, "ButtonDescription", "Εκτυπώσεις Σύμωνα με τα Φίλτρα");
                __builder.CloseComponent();

                // This second instance has its own sequence number, so the diff tracks the two
                // report buttons apart. Giving both the same number would let one instance take
                // over the other's state when the tree changes.
                __builder.OpenComponent<ReportsHandler<YpologismosProsopikouFormRequest>>(13);
                __builder.AddAttribute(14, "ReportItems", YpologismosExcelExports);
                __builder.AddAttribute(15, "ButtonDescription", "Εξαγωγή");
                __builder.AddAttribute(16, "ButtonIcon", "fas fa-file-excel");
                __builder.AddAttribute(17, "SubsetRequest", SubsetRequest);
                __builder.AddAttribute(18, "ButtonClass", "ml-1");
                __builder.CloseComponent();
            }
            // The first close ends the button container and the second ends the card header. The
            // card itself stays open for the body that follows.
            __builder.CloseElement();
            __builder.CloseElement();

            // The body holds five rows in order: organogram filters, the four selection filters,
            // the type-dependent date ranges, the prior-service and studies date ranges, and the
            // acquisition-reason combos.
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "card-body");

            __builder.OpenElement(22, "div");
            __builder.AddAttribute(23, "class", "row");
            __builder.OpenElement(24, "div");
            __builder.AddAttribute(25, "class", "form-group col-12");
            // The organogram filter spans the full width (col-12). It receives the current
            // OrganogrammaListFilters as its starting selection, and it reports changes back
            // through the two callbacks below rather than through a bound value.
            __builder.OpenComponent<OrganogrammaFilters>(26);
            // FilterChanged reports a single filter and FiltersChanged a batch. The batch form
            // lets a restored selection be applied in one step instead of one reload per filter.
            __builder.AddAttribute(27, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnFilterChanged));
            __builder.AddAttribute(28, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, OnFiltersChanged));
            __builder.AddAttribute(29, "SelectedFilters", OrganogrammaListFilters);
            // The two visibility flags are constants, so this page always offers employee choice
            // in the organogram filter and never position choice.
            __builder.AddAttribute(30, "IsTheseisVisible", false);
            __builder.AddAttribute(31, "IsErgazomenoiVisible", true);
            // IsSettingUpOrganogrammaFilters is bound both ways. The loader below depends on it,
            // so it must be true while the filter component restores its state.
            __builder.AddAttribute(32, "IsSettingUpComponent", IsSettingUpOrganogrammaFilters);
            __builder.AddAttribute(33, "IsSettingUpComponentChanged", EventCallback.Factory.Create<bool>(this, value => IsSettingUpOrganogrammaFilters = value));
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();

            // Four col-md-3 columns add up to the twelve-column grid, so this row fills one line
            // on medium screens and up. On smaller screens the columns stack.
            __builder.OpenElement(35, "div");
            __builder.AddAttribute(36, "class", "row");

            __builder.OpenElement(37, "div");
            __builder.AddAttribute(38, "class", "form-group col-md-3");
            __builder.AddMarkupContent(39, "<label>Είδος Σύμβασης</label>");
            // The multi-select holds EidosSymvasisBaseDto items but binds int values. Its Value is
            // the list of chosen Ids, and an empty or null list means nothing is chosen.
            __builder.OpenComponent<TelerikMultiSelect<EidosSymvasisBaseDto, int>>(40);
            __builder.AddAttribute(41, "Class", "w-100");
            __builder.AddAttribute(42, "Filterable", true);
            __builder.AddAttribute(43, "FilterOperator", StringFilterOperator.Contains);
            // IgnoreCase is false, so the Contains search in this list is case-sensitive, unlike
            // the default.
            __builder.AddAttribute(44, "IgnoreCase", false);
            __builder.AddAttribute(45, "Data", EidiSymvasisPairs);
            // ValueField and TextField come from nameof, so renaming Id or Perigrafi on the DTO
            // still compiles to matching strings. The combos below use the literal "Key" and
            // "Value" and have no such protection.
            __builder.AddAttribute(46, "ValueField", nameof(EidosSymvasisBaseDto.Id));
            __builder.AddAttribute(47, "TextField", nameof(EidosSymvasisBaseDto.Perigrafi));
            __builder.AddAttribute(48, "Placeholder", "Επιλογή...");
            __builder.AddAttribute(49, "AutoClose", true);
            __builder.AddAttribute(50, "Value", EidosSymvasisIdsFilter);
            // The callback only assigns the property. Because the EventCallback is created with
            // this component as receiver, Blazor re-renders this component after it runs, so the
            // new selection appears on the next render.
            __builder.AddAttribute(51, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, value => EidosSymvasisIdsFilter = value));
            // ValueExpression names the bound property for the component, which is how Telerik
            // inputs relate the value to a field for validation. It has to point at the same
            // property that Value and ValueChanged use.
            __builder.AddAttribute(52, "ValueExpression", (Expression<Func<List<int>>>)(() => EidosSymvasisIdsFilter));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.OpenElement(54, "div");
            __builder.AddAttribute(55, "class", "form-group col-md-3");
            __builder.AddMarkupContent(56, "<label>Διαφορές Κλιμακίου / Βαθμού</label>");
            // The value type is int?, so a cleared combo gives null rather than zero. Null then
            // stands for "no filter", and zero stays free as an ordinary key.
            __builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(57);
            __builder.AddAttribute(58, "Class", "w-100");
            __builder.AddAttribute(59, "FilterOperator", StringFilterOperator.Contains);
            // CurrentUserStorageKey keeps the selection per user under this key. Renaming the key
            // drops selections users have already saved.
            __builder.AddAttribute(60, "CurrentUserStorageKey", "ergazomenos-DiaforesKlimakiaVathmoi");
            __builder.AddAttribute(61, "Data", DiaforesKlimakiaVathmoiPairs);
            // "Key" and "Value" name the properties of Pair that hold the stored key and the shown
            // text. A Pair type with other property names would break these strings without any
            // compile error.
            __builder.AddAttribute(62, "ValueField", "Key");
            __builder.AddAttribute(63, "TextField", "Value");
            __builder.AddAttribute(64, "AutoClose", true);
            __builder.AddAttribute(65, "Placeholder", "Επιλογή...");
            // The property name is used exactly as declared. The lambda and the expression below
            // must name the same property, or binding and validation would drift apart.
            __builder.AddAttribute(66, "Value", DiaforalimakiaVathmoiFilter);
            __builder.AddAttribute(67, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => DiaforalimakiaVathmoiFilter = value));
            __builder.AddAttribute(68, "ValueExpression", (Expression<Func<int?>>)(() => DiaforalimakiaVathmoiFilter));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.OpenElement(70, "div");
            __builder.AddAttribute(71, "class", "form-group col-md-3");
            __builder.AddMarkupContent(72, "<label>Αποφάσεις Κλιμακίου / Βαθμού</label>");
            __builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(73);
            __builder.AddAttribute(74, "Class", "w-100");
            __builder.AddAttribute(75, "FilterOperator", StringFilterOperator.Contains);
            // Each combo gets its own storage key. Two combos sharing a key would restore each
            // other's saved selection.
            __builder.AddAttribute(76, "CurrentUserStorageKey", "ergazomenos-ApofaseisKlimakiaVathmoi");
            __builder.AddAttribute(77, "Data", ApofaseisKlimakiaVathmoiPairs);
            __builder.AddAttribute(78, "ValueField", "Key");
            __builder.AddAttribute(79, "TextField", "Value");
            __builder.AddAttribute(80, "AutoClose", true);
            __builder.AddAttribute(81, "Placeholder", "Επιλογή...");
            __builder.AddAttribute(82, "Value", ApofaseisKlimakiaVathmoiFilter);
            __builder.AddAttribute(83, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => ApofaseisKlimakiaVathmoiFilter = value));
            __builder.AddAttribute(84, "ValueExpression", (Expression<Func<int?>>)(() => ApofaseisKlimakiaVathmoiFilter));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.OpenElement(86, "div");
            __builder.AddAttribute(87, "class", "form-group col-md-3");
            __builder.AddMarkupContent(88, "<label>Έχει Σφάλμα</label>");
            // A bool? value gives three states. Null means no filter, and the two YesNoPairs
            // entries select rows with or without an error.
            __builder.OpenComponent<TelerikComboBox<Pair<bool, string>, bool?>>(89);
            __builder.AddAttribute(90, "Class", "w-100");
            __builder.AddAttribute(91, "FilterOperator", StringFilterOperator.Contains);
            __builder.AddAttribute(92, "CurrentUserStorageKey", "ergazomenos-sfalma");
            // The yes/no options come from a shared UIUtils list rather than from this component,
            // so their wording is the same on every page that uses it.
            __builder.AddAttribute(93, "Data", UIUtils.YesNoPairs);
            __builder.AddAttribute(94, "ValueField", "Key");
            __builder.AddAttribute(95, "TextField", "Value");
            __builder.AddAttribute(96, "AutoClose", true);
            __builder.AddAttribute(97, "Placeholder", "Επιλογή...");
            __builder.AddAttribute(98, "Value", MeSfalmaFilter);
            __builder.AddAttribute(99, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => MeSfalmaFilter = value));
            __builder.AddAttribute(100, "ValueExpression", (Expression<Func<bool?>>)(() => MeSfalmaFilter));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.CloseElement();

            // This row gathers the type-dependent date pickers, each col-3. A calculation of both
            // types shows all eight pickers, which wrap to two lines of four. A step-only or
            // grade-only calculation shows four, which fill one line.
            __builder.OpenElement(102, "div");
            __builder.AddAttribute(103, "class", "row");
            // Date ranges for the step (Κλιμάκιο) are hidden on grade-only calculations, and grade
            // ranges on step-only ones. Any other LogosYpologismou shows both. These checks
            // dereference Model without a null check, so Model must be set whenever ErgazomenosId
            // has no value.
            if (Model.LogosYpologismou != LogosYpologismouProsopikou.Proakteoi)
            {
                __builder.OpenElement(104, "div");
                __builder.AddAttribute(105, "class", "form-group col-3");
                __builder.AddMarkupContent(106, "<label>Από Εκτιμώμενη Ημ.Λήψης Μ.Κ</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(107);
                __builder.AddAttribute(108, "Class", "form-control");
                // The From and To pickers call the same handler with both bounds. Changing either
                // end sends the whole range for ImerominiaLipsiKlimakiou.
                __builder.AddAttribute(109, "OnChange", EventCallback.Factory.Create<object>(this, async () => await SetDateRangeFilter(nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiKlimakiou), ApoEktimomeniImerominiaLipsisKlimakiou, EosEktimomeniImerominiaLipsisKlimakiou)));
                // OnChange reads the two fields when it runs, not when the tree was built. It
                // therefore sees the new date only because ValueChanged has already stored it in
                // ApoEktimomeniImerominiaLipsisKlimakiou.
                __builder.AddAttribute(110, "Value", ApoEktimomeniImerominiaLipsisKlimakiou);
                __builder.AddAttribute(111, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoEktimomeniImerominiaLipsisKlimakiou = value));
                __builder.AddAttribute(112, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoEktimomeniImerominiaLipsisKlimakiou));
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(114, "div");
                __builder.AddAttribute(115, "class", "form-group col-3");
                __builder.AddMarkupContent(116, "<label>Έως Εκτιμώμενη Ημ.Λήψης Μ.Κ</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(117);
                __builder.AddAttribute(118, "Class", "form-control");
                // This lambda is the same as the one on the From picker. Whichever end the user
                // edits, the handler receives both current bounds. If one bound is cleared, that
                // bound goes as null.
                __builder.AddAttribute(119, "OnChange", EventCallback.Factory.Create<object>(this, async () => await SetDateRangeFilter(nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiKlimakiou), ApoEktimomeniImerominiaLipsisKlimakiou, EosEktimomeniImerominiaLipsisKlimakiou)));
                __builder.AddAttribute(120, "Value", EosEktimomeniImerominiaLipsisKlimakiou);
                __builder.AddAttribute(121, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosEktimomeniImerominiaLipsisKlimakiou = value));
                __builder.AddAttribute(122, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosEktimomeniImerominiaLipsisKlimakiou));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // Klimakia is the step-only type, so the proposed-grade range is left out there. Any
            // other value, including Proakteoi, keeps it.
            if (Model.LogosYpologismou != LogosYpologismouProsopikou.Klimakia)
            {
                __builder.OpenElement(123, "div");
                __builder.AddAttribute(124, "class", "form-group col-3");
                __builder.AddMarkupContent(125, "<label>Από Ημ.Λήψης Προτεινόμενου Βαθμού</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(126);
                __builder.AddAttribute(127, "Class", "form-control");
                // The property name goes in as nameof(ImerominiaLipsiProtinomenouVathmou), so the
                // range applies to that DTO member. Renaming the member keeps the filter pointing
                // at it.
                __builder.AddAttribute(128, "OnChange", EventCallback.Factory.Create<object>(this, async () => await SetDateRangeFilter(nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiProtinomenouVathmou), ApoImerominiaLipsisProtinomenouVathmou, EosImerominiaLipsisProtinomenouVathmou)));
                __builder.AddAttribute(129, "Value", ApoImerominiaLipsisProtinomenouVathmou);
                __builder.AddAttribute(130, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoImerominiaLipsisProtinomenouVathmou = value));
                __builder.AddAttribute(131, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoImerominiaLipsisProtinomenouVathmou));
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(133, "div");
                __builder.AddAttribute(134, "class", "form-group  col-3");
                __builder.AddMarkupContent(135, "<label>Έως Ημ.Λήψης Προτεινόμενου Βαθμού</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(136);
                __builder.AddAttribute(137, "Class", "form-control");
                __builder.AddAttribute(138, "OnChange", EventCallback.Factory.Create<object>(this, async () => await SetDateRangeFilter(nameof(YpologismosProsopikouErgazomenosListDto.ImerominiaLipsiProtinomenouVathmou), ApoImerominiaLipsisProtinomenouVathmou, EosImerominiaLipsisProtinomenouVathmou)));
                __builder.AddAttribute(139, "Value", EosImerominiaLipsisProtinomenouVathmou);
                __builder.AddAttribute(140, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosImerominiaLipsisProtinomenouVathmou = value));
                __builder.AddAttribute(141, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosImerominiaLipsisProtinomenouVathmou));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // This check repeats the one for the estimated-step range. The pickers come in
            // condition blocks so that their order on screen is estimated step, proposed grade,
            // actual step, actual grade.
            if (Model.LogosYpologismou != LogosYpologismouProsopikou.Proakteoi)
            {
                __builder.OpenElement(142, "div");
                __builder.AddAttribute(143, "class", "form-group col-3");
                __builder.AddMarkupContent(144, "<label>Από Πραγματική Ημ.Λήψης Μ.Κ</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(145);
                __builder.AddAttribute(146, "Class", "form-control");
                // The actual-date filters are sent as strings under fixed filter names in
                // dd/MM/yyyy format. A cleared date sends a null value. The receiver must parse
                // the same format.
                __builder.AddAttribute(147, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("ApoPragmatikiImerominiaLipsiKlimakiou", ApoPragmatikiImerominiaLipsisKlimakiou?.ToString("dd/MM/yyyy")))));
                // Unlike the estimated ranges, each actual-date bound is sent as its own named
                // filter. A From date with no To date therefore narrows only from below.
                __builder.AddAttribute(148, "Value", ApoPragmatikiImerominiaLipsisKlimakiou);
                __builder.AddAttribute(149, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoPragmatikiImerominiaLipsisKlimakiou = value));
                __builder.AddAttribute(150, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoPragmatikiImerominiaLipsisKlimakiou));
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(152, "div");
                __builder.AddAttribute(153, "class", "form-group col-3");
                __builder.AddMarkupContent(154, "<label>Έως Πραγματική Ημ.Λήψης Μ.Κ</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(155);
                __builder.AddAttribute(156, "Class", "form-control");
                // This "Έως" step-date picker sends the filter name
                // EosPragmatikiImerominiaLipsiKlimakiou, the counterpart of the "Από" step-date
                // name above.
                __builder.AddAttribute(157, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("EosPragmatikiImerominiaLipsiKlimakiou", EosPragmatikiImerominiaLipsisKlimakiou?.ToString("dd/MM/yyyy")))));
                // The To bound of the actual step date is bound to
                // EosPragmatikiImerominiaLipsisKlimakiou, so it stays apart from the From field
                // even though both go to OnFilterChanged.
                __builder.AddAttribute(158, "Value", EosPragmatikiImerominiaLipsisKlimakiou);
                __builder.AddAttribute(159, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosPragmatikiImerominiaLipsisKlimakiou = value));
                __builder.AddAttribute(160, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosPragmatikiImerominiaLipsisKlimakiou));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // The actual-grade pickers follow the same rule as the proposed-grade ones: they are
            // left out only for a step-only calculation.
            if (Model.LogosYpologismou != LogosYpologismouProsopikou.Klimakia)
            {
                __builder.OpenElement(161, "div");
                __builder.AddAttribute(162, "class", "form-group col-3");
                __builder.AddMarkupContent(163, "<label>Από Πραγματική Ημ.Λήψης Βαθμού</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(164);
                __builder.AddAttribute(165, "Class", "form-control");
                // In a .NET custom format the "/" is replaced by the current culture's date
                // separator. The text sent here has slashes only under a culture whose separator
                // is "/"; other cultures put their own separator there.
                __builder.AddAttribute(166, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("ApoPragmatikiImerominiaLipsiVathmou", ApoPragmatikiImerominiaLipsisVathmou?.ToString("dd/MM/yyyy")))));
                __builder.AddAttribute(167, "Value", ApoPragmatikiImerominiaLipsisVathmou);
                __builder.AddAttribute(168, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoPragmatikiImerominiaLipsisVathmou = value));
                __builder.AddAttribute(169, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoPragmatikiImerominiaLipsisVathmou));
                __builder.CloseComponent();
                __builder.CloseElement();

                __builder.OpenElement(171, "div");
                __builder.AddAttribute(172, "class", "form-group col-3");
                __builder.AddMarkupContent(173, "<label>Έως Πραγματική Ημ.Λήψης Βαθμού</label>");
                __builder.OpenComponent<TelerikDatePicker<DateTime?>>(174);
                __builder.AddAttribute(175, "Class", "form-control");
                // A cleared picker makes the null-conditional give null, so the handler gets a
                // filter with a null value. It does not get an empty string.
                __builder.AddAttribute(176, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("EosPragmatikiImerominiaLipsiVathmou", EosPragmatikiImerominiaLipsisVathmou?.ToString("dd/MM/yyyy")))));
                __builder.AddAttribute(177, "Value", EosPragmatikiImerominiaLipsisVathmou);
                __builder.AddAttribute(178, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosPragmatikiImerominiaLipsisVathmou = value));
                __builder.AddAttribute(179, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosPragmatikiImerominiaLipsisVathmou));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // This close ends the type-dependent date row, whatever number of pickers it received,
            // including none if both conditions were false.
            __builder.CloseElement();

            // This row is not tied to the calculation type. The prior-service and studies ranges
            // show for every calculation, four col-md-3 columns filling one line.
            __builder.OpenElement(181, "div");
            __builder.AddAttribute(182, "class", "row");

            __builder.OpenElement(183, "div");
            __builder.AddAttribute(184, "class", "form-group col-md-3");
            __builder.AddMarkupContent(185, "<label>Από Ημ.Αναγνώρισης Προυπηρεσίας</label>");
            __builder.OpenComponent<TelerikDatePicker<DateTime?>>(186);
            __builder.AddAttribute(187, "Class", "form-control");
            // The service side recognises these filter names by the "Range" prefix. Both bounds go
            // as separate filters, so either can be set alone.
            __builder.AddAttribute(188, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("RangeApoImerominiaAnagnorisisProypiresias", ApoImerominiaAnagnorisisProypiresias?.ToString("dd/MM/yyyy")))));
            // Value and ValueChanged keep ApoImerominiaAnagnorisisProypiresias in step with the
            // picker. The filter itself is sent only when OnChange fires.
            __builder.AddAttribute(189, "Value", ApoImerominiaAnagnorisisProypiresias);
            __builder.AddAttribute(190, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoImerominiaAnagnorisisProypiresias = value));
            __builder.AddAttribute(191, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoImerominiaAnagnorisisProypiresias));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.OpenElement(193, "div");
            __builder.AddAttribute(194, "class", "form-group col-md-3");
            __builder.AddMarkupContent(195, "<label>Έως Ημ.Αναγνώρισης Προυπηρεσίας</label>");
            __builder.OpenComponent<TelerikDatePicker<DateTime?>>(196);
            __builder.AddAttribute(197, "Class", "form-control");
            __builder.AddAttribute(198, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("RangeEosImerominiaAnagnorisisProypiresias", EosImerominiaAnagnorisisProypiresias?.ToString("dd/MM/yyyy")))));
            // The To bound is sent under its own "RangeEos" name, so clearing it removes only the
            // upper limit and keeps any From bound already sent.
            __builder.AddAttribute(199, "Value", EosImerominiaAnagnorisisProypiresias);
            __builder.AddAttribute(200, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosImerominiaAnagnorisisProypiresias = value));
            __builder.AddAttribute(201, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosImerominiaAnagnorisisProypiresias));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.OpenElement(203, "div");
            __builder.AddAttribute(204, "class", "form-group col-md-3");
            __builder.AddMarkupContent(205, "<label>Από Ημ.Απόκτησης τίτλου Σπουδών</label>");
            __builder.OpenComponent<TelerikDatePicker<DateTime?>>(206);
            __builder.AddAttribute(207, "Class", "form-control");
            // The studies-title bounds use the same scheme as prior service, with their own names,
            // so the two ranges filter apart from each other.
            __builder.AddAttribute(208, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("RangeApoImerominiaApoktisisTitlouSpoudon", ApoImerominiaApoktisisTitlouSpoudon?.ToString("dd/MM/yyyy")))));
            __builder.AddAttribute(209, "Value", ApoImerominiaApoktisisTitlouSpoudon);
            __builder.AddAttribute(210, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => ApoImerominiaApoktisisTitlouSpoudon = value));
            __builder.AddAttribute(211, "ValueExpression", (Expression<Func<DateTime?>>)(() => ApoImerominiaApoktisisTitlouSpoudon));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.OpenElement(213, "div");
            __builder.AddAttribute(214, "class", "form-group col-md-3");
            __builder.AddMarkupContent(215, "<label>Έως Ημ.Απόκτησης τίτλου Σπουδών</label>");
            __builder.OpenComponent<TelerikDatePicker<DateTime?>>(216);
            __builder.AddAttribute(217, "Class", "form-control");
            // The To date of the studies title goes out in the same format string as every other
            // date filter here, so all bounds reach the receiver in one shape.
            __builder.AddAttribute(218, "OnChange", EventCallback.Factory.Create<object>(this, async () => await OnFilterChanged(new PropertyFilter("RangeEosImerominiaApoktisisTitlouSpoudon", EosImerominiaApoktisisTitlouSpoudon?.ToString("dd/MM/yyyy")))));
            __builder.AddAttribute(219, "Value", EosImerominiaApoktisisTitlouSpoudon);
            __builder.AddAttribute(220, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => EosImerominiaApoktisisTitlouSpoudon = value));
            __builder.AddAttribute(221, "ValueExpression", (Expression<Func<DateTime?>>)(() => EosImerominiaApoktisisTitlouSpoudon));
            __builder.CloseComponent();
            __builder.CloseElement();

            __builder.CloseElement();

            // Both reason combos use the class "col", so they share the row equally. Each takes
            // half when both show, and one takes the full width when the type hides the other.
            __builder.OpenElement(223, "div");
            __builder.AddAttribute(224, "class", "row");
            if (Model.LogosYpologismou != LogosYpologismouProsopikou.Proakteoi)
            {
                __builder.OpenElement(225, "div");
                __builder.AddAttribute(226, "class", "form-group col");
                __builder.AddMarkupContent(227, "<label>Λόγος Απόκτησης Κλιμακίου</label>");
                // This combo is left out for grade-only calculations, the same rule as the step
                // date ranges above.
                __builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(228);
                __builder.AddAttribute(229, "Class", "w-100");
                __builder.AddAttribute(230, "FilterOperator", StringFilterOperator.Contains);
                // Unlike the combos above, these two use EnableCurrentUserStorage without an
                // explicit key.
                __builder.AddAttribute(231, "EnableCurrentUserStorage", true);
                // Both acquisition-reason combos read the same LogoiApoktisisPairs list.
                __builder.AddAttribute(232, "Data", LogoiApoktisisPairs);
                __builder.AddAttribute(233, "ValueField", "Key");
                __builder.AddAttribute(234, "TextField", "Value");
                __builder.AddAttribute(235, "AutoClose", true);
                __builder.AddAttribute(236, "Placeholder", "Επιλογή...");
                // LogosApoktisisKlimakiouFilter holds the chosen reason key, or null when cleared.
                __builder.AddAttribute(237, "Value", LogosApoktisisKlimakiouFilter);
                __builder.AddAttribute(238, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => LogosApoktisisKlimakiouFilter = value));
                __builder.AddAttribute(239, "ValueExpression", (Expression<Func<int?>>)(() => LogosApoktisisKlimakiouFilter));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // The grade-reason combo follows the grade rule. It draws from the same
            // LogosApoktisisPairs list as the step combo, so both offer the same reason keys.
            if (Model.LogosYpologismou != LogosYpologismouProsopikou.Klimakia)
            {
                __builder.OpenElement(240, "div");
                __builder.AddAttribute(241, "class", "form-group col");
                __builder.AddMarkupContent(242, "<label>Λόγος Απόκτησης Βαθμού</label>");
                __builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(243);
                __builder.AddAttribute(244, "Class", "w-100");
                __builder.AddAttribute(245, "FilterOperator", StringFilterOperator.Contains);
                __builder.AddAttribute(246, "EnableCurrentUserStorage", true);
                __builder.AddAttribute(247, "Data", LogoiApoktisisPairs);
                __builder.AddAttribute(248, "ValueField", "Key");
                __builder.AddAttribute(249, "TextField", "Value");
                __builder.AddAttribute(250, "AutoClose", true);
                __builder.AddAttribute(251, "Placeholder", "Επιλογή...");
                // The grade reason is stored in its own property, LogosApoktisisVathmouFilter, so
                // choosing a step reason leaves it alone and the other way round.
                __builder.AddAttribute(252, "Value", LogosApoktisisVathmouFilter);
                __builder.AddAttribute(253, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => LogosApoktisisVathmouFilter = value));
                __builder.AddAttribute(254, "ValueExpression", (Expression<Func<int?>>)(() => LogosApoktisisVathmouFilter));
                __builder.CloseComponent();
                __builder.CloseElement();
            }
            // These closes end the reason row, then the card body, then the filter card opened at
            // the start of the branch.
            __builder.CloseElement();

            __builder.CloseElement();
            __builder.CloseElement();
        }

        // The results card is emitted in both layouts. Only its title, its counters and parts of
        // the grid change with ErgazomenosId.
        __builder.OpenElement(255, "div");
        __builder.AddAttribute(256, "class", "card mt-0 mb-0 border border");
        __builder.OpenElement(257, "div");
        __builder.AddAttribute(258, "class", "card-header gradient-header text-light d-flex align-items-center justify-content-between");
        // The title h4 holds an icon frame followed by one of two text frames.
        __builder.OpenElement(259, "h4");
        __builder.AddAttribute(260, "class", "card-title d-flex align-items-center justify-content-start mb-0");
        __builder.AddMarkupContent(261, "<i class=\"fas fa-user\"></i>");
        // The card title follows the layout: the calculations of one employee versus the employees
        // of one calculation.
        if (ErgazomenosId.HasValue)
        {
            // The two titles have different sequence numbers, so a switch of layout replaces the
            // text frame instead of patching it in place.
            __builder.AddContent(262, "Υπολογισμοί Εργαζομένου");
        }
        else
        {
            __builder.AddContent(263, "Εργαζόμενοι Υπολογισμού");
        }
        __builder.CloseElement();

        // This container is always emitted. In the per-employee layout, or before the calculation
        // has run, it stays empty, which keeps the header's two-ended layout.
        __builder.OpenElement(265, "div");
        __builder.AddAttribute(266, "class", "d-flex align-items-center justify-content-end");
        // The counters for errors and step/grade changes appear only after the calculation has
        // run, and only in the per-calculation layout.
        if (IsYpologismeno)
        {
            if (!ErgazomenosId.HasValue)
            {
                // The wrapper groups up to three counters: errors always, then step and grade
                // changes as the type allows.
                __builder.OpenElement(267, "div");
                __builder.AddAttribute(268, "class", "d-flex align-items-center justify-content-between py-1");

                __builder.OpenElement(269, "span");
                __builder.AddAttribute(270, "class", "mr-4 position-relative");
                __builder.AddMarkupContent(271, "<b>Σφάλματα</b> ");
                __builder.OpenElement(272, "sup");
                __builder.AddAttribute(273, "class", "items-count-circle bg-danger");
                __builder.AddAttribute(274, "style", "top:-11px;right:-21px;");
                __builder.OpenElement(275, "b");
                // The count is read from Model without a null check. Reaching this line needs
                // IsYpologismeno true and no ErgazomenosId, so Model must be set whenever that
                // holds.
                __builder.AddContent(276, Model.ErgazomenoiYpologismouMeSfalmataCount);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();

                // Change counters follow the same type rule as the filters: no step counter on a
                // grade-only calculation, and no grade counter on a step-only one.
                if (Model.LogosYpologismou != LogosYpologismouProsopikou.Proakteoi)
                {
                    // Each counter is a span with a superscript badge. The inline top and right
                    // offsets lift the circle above and to the right of its label.
                    __builder.OpenElement(277, "span");
                    __builder.AddAttribute(278, "class", "mr-4 position-relative");
                    __builder.AddMarkupContent(279, "<b>Αλλαγή Κλιμακίου</b> ");
                    __builder.OpenElement(280, "sup");
                    __builder.AddAttribute(281, "class", "items-count-circle bg-info");
                    __builder.AddAttribute(282, "style", "top:-11px;right:-21px;");
                    __builder.OpenElement(283, "b");
                    // Model.ErgazomenoiYpologismouMeAllagiKlimakiouCount is shown for step and
                    // mixed calculations; a grade-only calculation never emits it.
                    __builder.AddContent(284, Model.ErgazomenoiYpologismouMeAllagiKlimakiouCount);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                if (Model.LogosYpologismou != LogosYpologismouProsopikou.Klimakia)
                {
                    __builder.OpenElement(285, "span");
                    // This last counter uses a smaller right margin (mr-3) than the others (mr-4),
                    // since nothing follows it.
                    __builder.AddAttribute(286, "class", "mr-3 position-relative");
                    __builder.AddMarkupContent(287, "<b>Αλλαγή Βαθμού</b> ");
                    __builder.OpenElement(288, "sup");
                    __builder.AddAttribute(289, "class", "items-count-circle bg-info");
                    __builder.AddAttribute(290, "style", "top:-11px;right:-21px;");
                    __builder.OpenElement(291, "b");
                    // Model.ErgazomenoiYpologismouMeAllagiVathmouCount is shown for grade and
                    // mixed calculations; a step-only calculation never emits it.
                    __builder.AddContent(292, Model.ErgazomenoiYpologismouMeAllagiVathmouCount);
                    __builder.CloseElement();
                    __builder.CloseElement();
                    __builder.CloseElement();
                }
                __builder.CloseElement();
            }
        }
        // These closes end the counter container and then the card header.
        __builder.CloseElement();
        __builder.CloseElement();

        // The loader sits between the header and the grid body in both layouts, so it is always
        // present and only its IsLoading value changes.
        __builder.OpenComponent<EgLoader>(294);
        // The loader shows during the initial filter setup only while the base list is also
        // loading, or at any time during an Excel export. A grid reload after setup therefore does
        // not show this overlay.
        __builder.AddAttribute(295, "IsLoading", (IsSettingUpOrganogrammaFilters && base.IsLoading) || IsExportingExcel);
        __builder.CloseComponent();

        // The body holds the grid, then a footer with the legend and the page-size toggle.
        __builder.OpenElement(297, "div");
        __builder.AddAttribute(298, "class", "card-body");

        __builder.OpenComponent<TelerikGrid<YpologismosProsopikouErgazomenosListDto>>(299);
        // GridObservableData is the page that ReadItems supplies. The bulk dialogs further down
        // also check it for null before they render.
        __builder.AddAttribute(300, "Data", GridObservableData);
        // The grid works in manual-read mode. Paging, sorting and filtering all go through
        // ReadItems, and Data holds only the current page.
        __builder.AddAttribute(301, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
        __builder.AddAttribute(302, "Pageable", true);
        // Sorting goes through OnRead, so each sort request reaches ReadItems, which must apply
        // it. The grid does not sort the data it already holds.
        __builder.AddAttribute(303, "Sortable", true);
        __builder.AddAttribute(304, "Resizable", true);
        // Resizing and reordering change only the grid's own display. They do not alter the order
        // in which the columns are declared below.
        __builder.AddAttribute(305, "Reorderable", true);
        // Multiple selection is offered only in the per-calculation layout, where the selection
        // feeds the bulk decision dialogs. In the per-employee layout selection is off.
        __builder.AddAttribute(306, "SelectionMode", ErgazomenosId.HasValue ? GridSelectionMode.None : GridSelectionMode.Multiple);
        // The grid's page size is bound to SelectedPageSize, which also drives paging requests
        // through OnRead.
        __builder.AddAttribute(307, "PageSize", SelectedPageSize);
        __builder.AddAttribute(308, "PageSizeChanged", EventCallback.Factory.Create<int>(this, value => SelectedPageSize = value));
        // SelectedErgazomenoi is bound both ways, and the same instance is passed to the
        // bulk-creation modals.
        __builder.AddAttribute(309, "SelectedItems", SelectedErgazomenoi);
        __builder.AddAttribute(310, "SelectedItemsChanged", EventCallback.Factory.Create<IEnumerable<YpologismosProsopikouErgazomenosListDto>>(this, value => SelectedErgazomenoi = value));
        // The toolbar holds one command button. Its OnClick discards the GridCommandEventArgs and
        // awaits OnExcelExportClicked, so the export starts from this component's own handler
        // rather than from a built-in grid command.
        __builder.AddAttribute(311, "GridToolBarTemplate", (RenderFragment)(toolbarBuilder =>
        {
            toolbarBuilder.OpenComponent<GridCommandButton>(312);
            toolbarBuilder.AddAttribute(313, "Icon", FontIcon.FileExcel);
            toolbarBuilder.AddAttribute(314, "OnClick", EventCallback.Factory.Create<GridCommandEventArgs>(this, async () => await OnExcelExportClicked()));
            // The button text is passed as ChildContent, a fragment holding one markup frame.
            toolbarBuilder.AddAttribute(315, "ChildContent", (RenderFragment)(buttonBuilder => buttonBuilder.AddMarkupContent(316, "Εξαγωγή σε Excel")));
            toolbarBuilder.CloseComponent();
        }));
        // Columns that belong to only one layout are left out of the tree entirely. The step and
        // grade columns stay in the tree and are hidden through Visible instead.
        __builder.AddAttribute(317, "GridColumns", (RenderFragment)(columnsBuilder =>
        {
            if (!ErgazomenosId.HasValue)
            {
                // The checkbox column comes first and exists only when no ErgazomenosId is set, to
                // match the Multiple selection mode chosen above.
                columnsBuilder.OpenComponent<GridCheckboxColumn>(318);
                columnsBuilder.AddAttribute(319, "SelectAll", true);
                // SelectAllMode.All selects every item the grid holds, not only the visible page.
                // With OnRead that means the loaded data, so the scope depends on what ReadItems
                // supplies.
                columnsBuilder.AddAttribute(320, "SelectAllMode", GridSelectAllMode.All);
                // CheckBoxOnlySelection stops a row click from changing the selection. Clicks on
                // the links inside a row then leave it alone.
                columnsBuilder.AddAttribute(321, "CheckBoxOnlySelection", true);
                columnsBuilder.AddAttribute(322, "Width", "40px");
                columnsBuilder.CloseComponent();
            }
            if (ErgazomenosId.HasValue)
            {
                // The per-employee layout adds two columns that name the calculation each row
                // belongs to, since there the rows span several calculations.
                columnsBuilder.OpenComponent<GridColumn>(323);
                columnsBuilder.AddAttribute(324, "Field", nameof(YpologismosProsopikouErgazomenosListDto.YpologismosProsopikouPerigrafi));
                columnsBuilder.AddAttribute(325, "Title", "Υπολογισμός");
                columnsBuilder.AddAttribute(326, "Width", "200px");
                // Telerik passes each row as object, so the template casts it back to the DTO
                // before it reads any member.
                columnsBuilder.AddAttribute(327, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    // The "as" casts here assume that every row is this DTO. Any other type would
                    // give null and a NullReferenceException at the first member access.
                    var p = context as YpologismosProsopikouErgazomenosListDto;
                    // The cell lays out a small link button and the description side by side.
                    cellBuilder.OpenElement(328, "div");
                    cellBuilder.AddAttribute(329, "class", "d-flex align-items-center");
                    cellBuilder.OpenElement(330, "a");
                    cellBuilder.AddAttribute(331, "class", "btn btn-primary btn-sm text-light mb-0 mr-1");
                    cellBuilder.AddAttribute(332, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                    // Opens the calculation in a new tab, so this list and its filters stay as
                    // they are.
                    cellBuilder.AddAttribute(333, "href", $"/ypologismosprosopikou/{p.YpologismosProsopikouId}");
                    // With target _blank the browser opens the link itself, so Blazor's in-app
                    // navigation does not handle it.
                    cellBuilder.AddAttribute(334, "target", "_blank");
                    cellBuilder.AddMarkupContent(335, "<i class=\"fas fa-external-link-alt\"></i>");
                    cellBuilder.CloseElement();
                    // A single space frame keeps a gap between the link button and the description
                    // text.
                    cellBuilder.AddMarkupContent(336, " ");
                    cellBuilder.OpenElement(337, "span");
                    cellBuilder.AddContent(338, p.YpologismosProsopikouPerigrafi);
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(340);
                // The Field is the date member, so sorting this column sorts by calculation date
                // through ReadItems.
                columnsBuilder.AddAttribute(341, "Field", nameof(YpologismosProsopikouErgazomenosListDto.YpologismosProsopikouImerominia));
                columnsBuilder.AddAttribute(342, "Title", "Ημ. Υπολογισμού");
                columnsBuilder.AddAttribute(343, "Width", "150px");
                columnsBuilder.AddAttribute(344, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var d = context as YpologismosProsopikouErgazomenosListDto;
                    // "dd" and "MM" pad the day and month to two digits. The step and grade cells
                    // below use "d/M", which does not pad.
                    cellBuilder.AddContent(345, d.YpologismosProsopikouImerominia.ToString("dd/MM/yyyy"));
                }));
                columnsBuilder.CloseComponent();
            }
            if (!ErgazomenosId.HasValue)
            {
                // The Field is Eponimo, so sorting orders rows by surname even though the cell
                // shows surname and first name together.
                columnsBuilder.OpenComponent<GridColumn>(346);
                columnsBuilder.AddAttribute(347, "Field", nameof(YpologismosProsopikouErgazomenosListDto.Eponimo));
                columnsBuilder.AddAttribute(348, "Title", "Εργαζόμενος");
                columnsBuilder.AddAttribute(349, "Width", "160px");
                columnsBuilder.AddAttribute(350, "Template", (RenderFragment<object>)(context => cellBuilder =>
                {
                    var e = context as YpologismosProsopikouErgazomenosListDto;
                    cellBuilder.OpenComponent<ErgazomenosNavigation>(351);
                    // The cast to int? matches the nullable parameter type of
                    // ErgazomenosNavigation. Without it, the attribute value would be boxed as
                    // int.
                    cellBuilder.AddAttribute(352, "ErgazomenosId", (int?)e.ErgazomenosId);
                    // The cell text is surname, a space, then first name. In C# concatenation a
                    // null part becomes an empty string, so a missing name leaves a stray space
                    // rather than throwing.
                    cellBuilder.AddAttribute(353, "Text", e.Eponimo + " " + e.Onoma);
                    cellBuilder.CloseComponent();
                }));
                columnsBuilder.CloseComponent();
            }

            // The Field is KlimakioId, so a sort on this column orders rows by that Id, not by the
            // text shown in the cell.
            columnsBuilder.OpenComponent<GridColumn>(354);
            columnsBuilder.AddAttribute(355, "Field", nameof(YpologismosProsopikouErgazomenosListDto.KlimakioId));
            columnsBuilder.AddAttribute(356, "Title", "Κλιμάκιο");
            columnsBuilder.AddAttribute(357, "Width", "240px");
            // Visible expects bool?, hence the cast. The step columns drop out for grade-only
            // calculations, while their templates stay defined.
            columnsBuilder.AddAttribute(358, "Visible", (bool?)(Model?.LogosYpologismou != LogosYpologismouProsopikou.Proakteoi));
            // The cell shows the current step, its notional date, the calculated step with its
            // table description, and the date it was acquired, then an optional reason badge.
            columnsBuilder.AddAttribute(359, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var itm = context as YpologismosProsopikouErgazomenosListDto;
                cellBuilder.OpenElement(360, "div");
                cellBuilder.AddMarkupContent(361, "Τρέχον: ");
                cellBuilder.OpenElement(362, "b");
                // TrexonMisthologikoKlimakio is written as text content, so Blazor encodes it
                // rather than reading it as markup.
                cellBuilder.AddContent(363, itm.TrexonMisthologikoKlimakio);
                cellBuilder.CloseElement();
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(365, "div");
                cellBuilder.AddMarkupContent(366, "Πλασματική Ημ.: ");
                cellBuilder.OpenElement(367, "b");
                // KlimakioPlasmatikiImerominia is formatted without a null check, while the
                // proposed-grade date in the grade cell uses a null-conditional.
                cellBuilder.AddContent(368, itm.KlimakioPlasmatikiImerominia.ToString("d/M/yyyy"));
                cellBuilder.CloseElement();
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(370, "div");
                cellBuilder.AddAttribute(371, "class", "d-flex align-items-center");
                cellBuilder.AddMarkupContent(372, " Υπολογισμού: ");
                cellBuilder.OpenElement(373, "b");
                // The step, the parentheses and the table description are separate text frames
                // inside one bold element. The parentheses show even when
                // PinakasKlimakiouPerigrafi is empty.
                cellBuilder.AddContent(374, itm.MisthologikoKlimakio);
                cellBuilder.AddContent(375, " (");
                cellBuilder.AddContent(376, itm.PinakasKlimakiouPerigrafi);
                cellBuilder.AddContent(377, ")");
                cellBuilder.CloseElement();
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(379, "div");
                cellBuilder.AddMarkupContent(380, "Ημ. Λήψης: ");
                cellBuilder.OpenElement(381, "b");
                cellBuilder.AddContent(382, itm.ImerominiaLipsiKlimakiou.ToString("d/M/yyyy"));
                cellBuilder.CloseElement();
                cellBuilder.CloseElement();

                // The badge appears if there is a calculated reason or a decision already issued
                // for the step. The icon here matches the one in the legend under the grid.
                if (itm.LogosApoktisisKlimakiou.HasValue || itm.EcheiVgeiApofasiStoKlimakioYpologismou)
                {
                    // The badge spans the full cell width (w-100), so it sits on its own line
                    // under the four detail lines.
                    cellBuilder.OpenElement(383, "span");
                    cellBuilder.AddAttribute(384, "class", "badge badge-light px-1 w-100");
                    // A row whose decision has been issued but which has no reason of either kind
                    // still gets the badge. It then holds only the icon, since neither reason
                    // branch below runs.
                    if (itm.EcheiVgeiApofasiStoKlimakioYpologismou)
                    {
                        cellBuilder.AddMarkupContent(385, "<i class=\"fas fa-bahai text-info mr-1\"></i>");
                    }
                    // The reason from the decision shows only when no reason was calculated.
                    // Otherwise the calculated reason wins, and a warning marks where the
                    // decision's reason differs.
                    if (itm.LogosApoktisisKlimakiouApoApofasi.HasValue && !itm.LogosApoktisisKlimakiou.HasValue)
                    {
                        cellBuilder.OpenElement(386, "strong");
                        // EnumHelper.GetDescription turns the reason enum into its display text.
                        // .Value is reached only after HasValue was checked in the condition.
                        cellBuilder.AddContent(387, EnumHelper.GetDescription(itm.LogosApoktisisKlimakiouApoApofasi.Value));
                        cellBuilder.CloseElement();
                    }
                    else if (itm.LogosApoktisisKlimakiou.HasValue)
                    {
                        // This branch runs whenever a calculated reason exists, whether or not the
                        // decision carries one, so the calculated text is what shows.
                        cellBuilder.OpenElement(388, "strong");
                        cellBuilder.AddContent(389, EnumHelper.GetDescription(itm.LogosApoktisisKlimakiou.Value));
                        cellBuilder.CloseElement();
                        // Both values are nullable enums. The HasValue check comes first, so a
                        // decision without a reason never counts as a conflict, even though a null
                        // compared with a set value would be "not equal".
                        if (itm.LogosApoktisisKlimakiouApoApofasi.HasValue
                            && itm.LogosApoktisisKlimakiouApoApofasi != itm.LogosApoktisisKlimakiou)
                        {
                            // This element id is fixed, so every conflicting row renders the same
                            // id. The tooltip's TargetSelector matches all of them.
                            cellBuilder.AddMarkupContent(390, "<span id=\"logosApoktisisKlimakiouConflictTooltip\" class=\"ml-1\"><i id=\"logosApoktisisKlimakiouConflictTooltip\" class=\"fas fa-exclamation-circle text-warning\"></i></span>");
                            // One tooltip component is emitted per conflicting row, so a page with
                            // three conflicting rows renders three tooltips, all with the same
                            // selector.
                            cellBuilder.OpenComponent<TelerikTooltip>(391);
                            cellBuilder.AddAttribute(392, "TargetSelector", "#logosApoktisisKlimakiouConflictTooltip");
                            cellBuilder.AddAttribute(393, "ShowOn", TooltipShowEvent.Hover);
                            cellBuilder.AddAttribute(394, "Width", "300px");
                            cellBuilder.AddAttribute(395, "Position", TooltipPosition.Right);
                            // The template ignores tooltipContext and builds its text from the row
                            // captured as itm.
                            cellBuilder.AddAttribute(396, "Template", (RenderFragment<TooltipTemplateContext>)(tooltipContext => tooltipBuilder =>
                            {
                                tooltipBuilder.OpenElement(397, "p");
                                // .Value is safe on both nullables here, because the enclosing
                                // conditions checked that both are set.
                                tooltipBuilder.AddContent(398, $"Ο Λόγος Απόκτησης στην Απόφαση Κλιμακίου '{EnumHelper.GetDescription(itm.LogosApoktisisKlimakiouApoApofasi.Value)}' δε συμφωνεί με τον Υπολογισμένο Λόγο Απόκτησης Κλιμακιου που είναι '{EnumHelper.GetDescription(itm.LogosApoktisisKlimakiou.Value)}'. Ίσως να θέλετε να το ελέγξετε.");
                                tooltipBuilder.CloseElement();
                            }));
                            cellBuilder.CloseComponent();
                        }
                    }
                    // This close ends the badge span opened at the top of the badge condition.
                    cellBuilder.CloseElement();
                }
            }));
            columnsBuilder.CloseComponent();

            // This column has no Field, which is why sorting is turned off: OnRead would have no
            // member to sort by.
            columnsBuilder.OpenComponent<GridColumn>(400);
            columnsBuilder.AddAttribute(401, "Title", "Χρόνοι Κλιμακίου");
            columnsBuilder.AddAttribute(402, "Sortable", false);
            columnsBuilder.AddAttribute(403, "Width", "280px");
            columnsBuilder.AddAttribute(404, "Visible", (bool?)(Model?.LogosYpologismou != LogosYpologismouProsopikou.Proakteoi));
            columnsBuilder.AddAttribute(405, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                // The template reads five figures from the DTO and stacks them as label and value
                // pairs, each spread to the two ends of its line.
                var t = context as YpologismosProsopikouErgazomenosListDto;
                cellBuilder.OpenElement(406, "div");
                cellBuilder.AddAttribute(407, "class", "d-flex flex-column");

                cellBuilder.OpenElement(408, "span");
                cellBuilder.AddAttribute(409, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(410, "<b>Συν. Κατάταξη:</b> ");
                // Each figure is turned to text by its type's own ToString(), so how it reads
                // depends on that type.
                cellBuilder.AddContent(411, t.KlimakioSynolikiKatataksi.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(413, "span");
                cellBuilder.AddAttribute(414, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(415, "<b>Συν. Προϋπηρ.:</b> ");
                cellBuilder.AddContent(416, t.SynoloProipiresiasMisthologiou.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(418, "span");
                cellBuilder.AddAttribute(419, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(420, "<b>Μη Προσμετρ:</b> ");
                cellBuilder.AddContent(421, t.KlimakioXronosPouDenProsmetrate.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(423, "span");
                cellBuilder.AddAttribute(424, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(425, "<b>Πλεονάζον:</b> ");
                cellBuilder.AddContent(426, t.KlimakioYpologismouPleonazonXronos.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(428, "span");
                cellBuilder.AddAttribute(429, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(430, "<b>Πλασματικός:</b> ");
                cellBuilder.AddContent(431, t.KlimakioPlasmatikosXronos.ToString());
                cellBuilder.CloseElement();

                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();

            // The Field is VathmosId, so sorting this column orders rows by the grade Id.
            columnsBuilder.OpenComponent<GridColumn>(433);
            columnsBuilder.AddAttribute(434, "Field", nameof(YpologismosProsopikouErgazomenosListDto.VathmosId));
            columnsBuilder.AddAttribute(435, "Title", "Βαθμός");
            columnsBuilder.AddAttribute(436, "Width", "240px");
            columnsBuilder.AddAttribute(437, "Visible", (bool?)(Model?.LogosYpologismou != LogosYpologismouProsopikou.Klimakia));
            columnsBuilder.AddAttribute(438, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var itm = context as YpologismosProsopikouErgazomenosListDto;
                // Rows with no grade (VathmosId of zero or below) leave this cell empty.
                if (itm.VathmosId > 0)
                {
                    // Inside the grade check the cell shows the calculated grade, its dates, the
                    // proposed grade and its date, and an optional badge, in that order.
                    cellBuilder.OpenElement(439, "div");
                    cellBuilder.AddMarkupContent(440, "Υπολογισμού: ");
                    cellBuilder.OpenElement(441, "b");
                    cellBuilder.AddContent(442, itm.VathmologikoKlimakio);
                    cellBuilder.AddContent(443, " (");
                    cellBuilder.AddContent(444, itm.PinakasVathmouPerigrafi);
                    cellBuilder.AddContent(445, ")");
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();

                    cellBuilder.OpenElement(447, "div");
                    cellBuilder.AddMarkupContent(448, "Ημ. Λήψης: ");
                    cellBuilder.OpenElement(449, "b");
                    // ImerominiaLipsiVathmou and VathmosPlasmatikiImerominia use the same unpadded
                    // "d/M/yyyy" format as the step dates.
                    cellBuilder.AddContent(450, itm.ImerominiaLipsiVathmou.ToString("d/M/yyyy"));
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();

                    cellBuilder.OpenElement(452, "div");
                    cellBuilder.AddMarkupContent(453, "Πλασματική Ημ.: ");
                    cellBuilder.OpenElement(454, "b");
                    cellBuilder.AddContent(455, itm.VathmosPlasmatikiImerominia.ToString("d/M/yyyy"));
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();

                    cellBuilder.OpenElement(456, "div");
                    cellBuilder.AddAttribute(457, "class", "d-flex align-items-center");
                    cellBuilder.AddMarkupContent(458, " Προτεινόμενος: ");
                    cellBuilder.OpenElement(459, "b");
                    // ProtinomenosVathmos is written as text content with no null handling of its
                    // own, so a missing value leaves the bold element empty.
                    cellBuilder.AddContent(460, itm.ProtinomenosVathmos);
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();

                    cellBuilder.OpenElement(462, "div");
                    cellBuilder.AddAttribute(463, "class", "d-flex align-items-center");
                    cellBuilder.AddMarkupContent(464, " Ημ. Λήψης Προτεινόμενου: ");
                    cellBuilder.OpenElement(465, "b");
                    // The proposed grade's date is nullable. When missing it renders as empty, and
                    // it uses dd/MM/yyyy while the other dates here use d/M/yyyy.
                    cellBuilder.AddContent(466, itm.ImerominiaLipsiProtinomenouVathmou?.ToString("dd/MM/yyyy"));
                    cellBuilder.CloseElement();
                    cellBuilder.CloseElement();

                    // The badge test uses the proposed grade's calculated reason, not a reason for
                    // the current grade.
                    if (itm.LogosApoktisisProtinomenouVathmou.HasValue || itm.EcheiVgeiApofasiStoVathmoYpologismou)
                    {
                        cellBuilder.OpenElement(467, "span");
                        cellBuilder.AddAttribute(468, "class", "badge badge-light px-1 w-100");
                        // This icon matches the grade entry of the legend under the grid.
                        if (itm.EcheiVgeiApofasiStoVathmoYpologismou)
                        {
                            cellBuilder.AddMarkupContent(469, "<i class=\"fab fa-galactic-republic text-success mr-1\"></i>");
                        }
                        // Same rule as the step badge: the decision's reason shows only when no
                        // reason was calculated, and a mismatch raises the warning tooltip.
                        if (itm.LogosApoktisisVathmouApoApofasi.HasValue && !itm.LogosApoktisisProtinomenouVathmou.HasValue)
                        {
                            // The decision's reason is shown only when no calculated reason
                            // exists, so a decision never overrides what was calculated.
                            cellBuilder.OpenElement(470, "strong");
                            cellBuilder.AddContent(471, EnumHelper.GetDescription(itm.LogosApoktisisVathmouApoApofasi.Value));
                            cellBuilder.CloseElement();
                        }
                        else if (itm.LogosApoktisisProtinomenouVathmou.HasValue)
                        {
                            // The calculated reason wins, and the conflict check below compares it
                            // with the decision's reason.
                            cellBuilder.OpenElement(472, "strong");
                            cellBuilder.AddContent(473, EnumHelper.GetDescription(itm.LogosApoktisisProtinomenouVathmou.Value));
                            cellBuilder.CloseElement();
                            if (itm.LogosApoktisisVathmouApoApofasi.HasValue
                                && itm.LogosApoktisisVathmouApoApofasi != itm.LogosApoktisisProtinomenouVathmou)
                            {
                                // The fixed id is shared by every conflicting row in the grade
                                // column. It differs from the step column's id, so the two
                                // tooltips target different elements.
                                cellBuilder.AddMarkupContent(474, "<span id=\"logosApoktisisVathmouConflictTooltip\" class=\"ml-1\"><i id=\"logosApoktisisVathmouConflictTooltip\" class=\"fas fa-exclamation-circle text-warning\"></i></span>");
                                cellBuilder.OpenComponent<TelerikTooltip>(475);
                                cellBuilder.AddAttribute(476, "TargetSelector", "#logosApoktisisVathmouConflictTooltip");
                                cellBuilder.AddAttribute(477, "ShowOn", TooltipShowEvent.Hover);
                                cellBuilder.AddAttribute(478, "Width", "300px");
                                cellBuilder.AddAttribute(479, "Position", TooltipPosition.Right);
                                // The tooltip text names both reasons by their descriptions. Both
                                // .Value reads are guarded by the enclosing HasValue checks.
                                cellBuilder.AddAttribute(480, "Template", (RenderFragment<TooltipTemplateContext>)(tooltipContext => tooltipBuilder =>
                                {
                                    tooltipBuilder.OpenElement(481, "p");
                                    tooltipBuilder.AddContent(482, $"Ο Λόγος Απόκτησης στην Απόφαση Βαθμού '{EnumHelper.GetDescription(itm.LogosApoktisisVathmouApoApofasi.Value)}' δε συμφωνεί με τον Υπολογισμένο Λόγο Απόκτησης Βαθμού που είναι '{EnumHelper.GetDescription(itm.LogosApoktisisProtinomenouVathmou.Value)}'. Ίσως να θέλετε να το ελέγξετε.");
                                    tooltipBuilder.CloseElement();
                                }));
                                cellBuilder.CloseComponent();
                            }
                        }
                        // This close ends the grade badge span. Rows with VathmosId of zero or
                        // below never reach it.
                        cellBuilder.CloseElement();
                    }
                }
            }));
            columnsBuilder.CloseComponent();

            // This column mirrors the step times column for the grade figures, with the same
            // unsortable, Field-less setup.
            columnsBuilder.OpenComponent<GridColumn>(484);
            columnsBuilder.AddAttribute(485, "Title", "Χρόνοι Βαθμού");
            columnsBuilder.AddAttribute(486, "Sortable", false);
            columnsBuilder.AddAttribute(487, "Width", "280px");
            columnsBuilder.AddAttribute(488, "Visible", (bool?)(Model?.LogosYpologismou != LogosYpologismouProsopikou.Klimakia));
            columnsBuilder.AddAttribute(489, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                // Unlike the grade column, this cell has no VathmosId check, so it shows figures
                // even for rows without a grade.
                var t = context as YpologismosProsopikouErgazomenosListDto;
                cellBuilder.OpenElement(490, "div");
                cellBuilder.AddAttribute(491, "class", "d-flex flex-column");

                cellBuilder.OpenElement(492, "span");
                cellBuilder.AddAttribute(493, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(494, "<b>Συν. Κατάταξη:</b> ");
                cellBuilder.AddContent(495, t.VathmosSynolikiKatataksi.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(497, "span");
                cellBuilder.AddAttribute(498, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(499, "<b>Συν. Προϋπηρ.:</b> ");
                cellBuilder.AddContent(500, t.SynoloProipiresiasVathmologiou.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(502, "span");
                cellBuilder.AddAttribute(503, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(504, "<b>Μη Προσμετρ:</b> ");
                cellBuilder.AddContent(505, t.VathmosXronosPouDenProsmetrate.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(507, "span");
                cellBuilder.AddAttribute(508, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(509, "<b>Πλεονάζον:</b> ");
                // The surplus here comes from TrexonVathmosPleonazonXronos, while the step column
                // reads KlimakioYpologismouPleonazonXronos. The two columns do not follow one
                // pattern of member names.
                cellBuilder.AddContent(510, t.TrexonVathmosPleonazonXronos.ToString());
                cellBuilder.CloseElement();

                cellBuilder.OpenElement(512, "span");
                cellBuilder.AddAttribute(513, "class", "d-flex align-items-center justify-content-between");
                cellBuilder.AddMarkupContent(514, "<b>Πλασματικός:</b> ");
                cellBuilder.AddContent(515, t.VathmosPlasmatikosXronos.ToString());
                cellBuilder.CloseElement();

                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();

            // With no Template, the grid shows Sfalma as plain text. The same member also decides
            // whether the view button appears in the actions column.
            columnsBuilder.OpenComponent<GridColumn>(517);
            columnsBuilder.AddAttribute(518, "Field", nameof(YpologismosProsopikouErgazomenosListDto.Sfalma));
            columnsBuilder.AddAttribute(519, "Title", "Σφάλμα");
            columnsBuilder.AddAttribute(520, "Width", "200px");
            columnsBuilder.CloseComponent();

            // The Field is Id, so sorting by actions orders rows by their Id. The cell shows
            // buttons, not the Id.
            columnsBuilder.OpenComponent<GridColumn>(522);
            columnsBuilder.AddAttribute(523, "Field", nameof(YpologismosProsopikouErgazomenosListDto.Id));
            columnsBuilder.AddAttribute(524, "Title", "Ενέργειες");
            columnsBuilder.AddAttribute(525, "Width", "80px");
            // Locked keeps the actions column in place during horizontal scrolling. A row without
            // an error can be viewed; one without decisions can be taken out of the calculation.
            columnsBuilder.AddAttribute(526, "Locked", true);
            columnsBuilder.AddAttribute(527, "Template", (RenderFragment<object>)(context => cellBuilder =>
            {
                var itm = context as YpologismosProsopikouErgazomenosListDto;
                cellBuilder.OpenElement(528, "div");
                cellBuilder.AddAttribute(529, "class", "d-flex align-items-center justify-content-center");
                // IsNullOrWhiteSpace counts a value of only spaces as no error, so such a row
                // still gets the view button.
                if (string.IsNullOrWhiteSpace(itm.Sfalma))
                {
                    cellBuilder.OpenElement(530, "button");
                    cellBuilder.AddAttribute(531, "class", "btn btn-sm btn-outline-info mr-1 my-0");
                    cellBuilder.AddAttribute(532, "type", "button");
                    cellBuilder.AddAttribute(533, "title", "Προβολή");
                    // The lambda captures the row's DTO, so each button opens the modal for its
                    // own row, even after the grid has moved to another page.
                    cellBuilder.AddAttribute(534, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OpenYpologismosModal(itm)));
                    cellBuilder.AddMarkupContent(535, "<i class=\"fas fa-eye\"></i>");
                    cellBuilder.CloseElement();
                }
                // Both decision Ids must be null. A row with a step decision but no grade decision
                // shows no exclusion button.
                if (!itm.VathmosApofasiId.HasValue && !itm.KlimakioApofasiId.HasValue)
                {
                    cellBuilder.OpenElement(536, "button");
                    cellBuilder.AddAttribute(537, "class", "my-0 btn btn-sm btn-outline-danger");
                    cellBuilder.AddAttribute(538, "title", "Εξαιρεση από τον Υπολογισμό");
                    // The click only stores the row's Id. Nothing is removed until the
                    // confirmation dialog at the bottom, now visible, is confirmed.
                    cellBuilder.AddAttribute(539, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = itm.Id));
                    cellBuilder.AddMarkupContent(540, "<i class=\"fas fa-trash-alt\"></i>");
                    cellBuilder.CloseElement();
                }
                cellBuilder.CloseElement();
            }));
            columnsBuilder.CloseComponent();
        }));
        // The captured Grid reference lets code outside the render tree reach the grid instance.
        __builder.AddComponentReferenceCapture(541, reference => Grid = (TelerikGrid<YpologismosProsopikouErgazomenosListDto>)reference);
        // This closes the grid component opened before its attributes, templates and reference
        // capture.
        __builder.CloseComponent();

        // The footer puts the decision legend on the left and the page-size toggle on the right.
        __builder.OpenElement(543, "div");
        __builder.AddAttribute(544, "class", "d-flex align-items-center justify-content-between");
        // The legend is one static markup frame. Its two icons must stay the same as those used in
        // the step and grade badges, or the legend would no longer explain them.
        __builder.AddMarkupContent(545, "<div class=\"d-flex\"><span class=\"badge badge-light mr-1\"><i class=\"fas fa-bahai text-info fa-lg\"></i>\r\n                    <strong>Έχει Απόφαση στο Κλιμάκιο Υπολ/μού</strong></span>\r\n                <span class=\"badge badge-light\"><i class=\"fab fa-galactic-republic text-success fa-lg\"></i>\r\n                    <strong>Έχει Απόφαση στο Βαθμό Υπολ/μού</strong></span></div>");
        __builder.OpenComponent<EgMultiToggleButton>(546);
        // AvailablePageSizes supplies the choices. The toggle passes the chosen one to
        // PageSizeChanged through its event arguments.
        __builder.AddAttribute(547, "Data", AvailablePageSizes);
        __builder.AddAttribute(548, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
        // Page size is changed through the toggle button, which goes through PageSizeChanged. The
        // grid's own PageSizeChanged only writes SelectedPageSize back.
        __builder.AddAttribute(549, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, async ps => await PageSizeChanged(ps)));
        __builder.CloseComponent();
        __builder.CloseElement();

        __builder.CloseElement();
        __builder.CloseElement();

        // The details modal is always in the tree and opens through IsOpen, unlike the bulk
        // dialogs, which are left out while closed.
        __builder.OpenComponent<Modal>(551);
        __builder.AddAttribute(552, "FixedWidth", "90%");
        __builder.AddAttribute(553, "Title", "Λεπτομέρειες Υπολογισμού");
        // IsYpologismosModalOpen both opens the modal and is flipped back by ModalClosed.
        __builder.AddAttribute(554, "IsOpen", IsYpologismosModalOpen);
        // ModalClosed flips the flag instead of setting it to false, so it relies on being raised
        // only while the modal is open.
        __builder.AddAttribute(555, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsYpologismosModalOpen = !IsYpologismosModalOpen));
        // If no employee calculation is selected, the content renders nothing, even while the
        // modal is open.
        __builder.AddAttribute(556, "ChildContent", (RenderFragment)(modalBuilder =>
        {
            // In the per-employee layout, the details dialog gets the selected calculation's list
            // DTO. In the per-calculation layout it gets the calculation date and a callback for
            // stepping to the next or previous employee. An empty document list is passed in both
            // cases.
            if (SelectedYpologismenosErgazomenosId.HasValue && ErgazomenosId.HasValue)
            {
                modalBuilder.OpenComponent<Ypologismos>(557);
                // The details component receives the selected employee-calculation Id and the list
                // DTO of the calculation it belongs to.
                modalBuilder.AddAttribute(558, "YpologismosProsopikouErgazomenosId", SelectedYpologismenosErgazomenosId);
                modalBuilder.AddAttribute(559, "YpologismosProsopikou", SelectedYpologismosProsopikouListDto);
                modalBuilder.AddAttribute(560, "Eggrafa", new List<ErgazomenosEggrafoListDto>());
                modalBuilder.CloseComponent();
            }
            else if (SelectedYpologismenosErgazomenosId.HasValue)
            {
                modalBuilder.OpenComponent<Ypologismos>(561);
                modalBuilder.AddAttribute(562, "YpologismosProsopikouErgazomenosId", SelectedYpologismenosErgazomenosId);
                // The cast matches a nullable date parameter. Model is read without a null check
                // here, so it must be set in the per-calculation layout.
                modalBuilder.AddAttribute(563, "ImerominiaYpologismou", (DateTime?)Model.ImerominiaYpologismou);
                modalBuilder.AddAttribute(564, "IsFromYpologismoProsopikouView", true);
                // The callback receives an int, which MoveOnNextOrPreviousYpologismosErgazomenou
                // uses to switch the selection without closing the modal.
                modalBuilder.AddAttribute(565, "SelectedYpologismosChanged", EventCallback.Factory.Create<int>(this, MoveOnNextOrPreviousYpologismosErgazomenou));
                modalBuilder.AddAttribute(566, "Eggrafa", new List<ErgazomenosEggrafoListDto>());
                modalBuilder.CloseComponent();
            }
        }));
        __builder.CloseComponent();

        // The bulk dialogs render only while open and once data exists. Their child components are
        // created fresh on each opening, with the current selection.
        if (IsMassCreateApofasiKlimakioModalOpen && GridObservableData != null)
        {
            __builder.OpenComponent<Modal>(567);
            __builder.AddAttribute(568, "WindowSize", "lg");
            __builder.AddAttribute(569, "Title", "Μαζική Δημιουργία Απόφασης Κλιμακίου");
            // IsOpen is always true at this point, since the whole block renders only while the
            // flag is set. Flipping the flag on close therefore removes the modal from the tree.
            __builder.AddAttribute(570, "IsOpen", IsMassCreateApofasiKlimakioModalOpen);
            __builder.AddAttribute(571, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsMassCreateApofasiKlimakioModalOpen = !IsMassCreateApofasiKlimakioModalOpen));
            __builder.AddAttribute(572, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenComponent<MassCreateApofasiKlimakiou>(573);
                // Model.Id is read without a null check, so the dialog relies on Model being
                // loaded whenever it can open.
                modalBuilder.AddAttribute(574, "YpologismosId", Model.Id);
                // The dialog gets the same SelectedErgazomenoi instance the grid binds, so it sees
                // the selection as it stood when it opened.
                modalBuilder.AddAttribute(575, "SelectedErgazomenoi", SelectedErgazomenoi);
                // Both bulk dialogs report completion to the same handler, whatever type of
                // decision was created.
                modalBuilder.AddAttribute(576, "ActionCompleted", EventCallback.Factory.Create(this, async () => await OnApofaseisCreationCompleted()));
                modalBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        }
        // The grade dialog follows the same pattern as the step dialog, with its own flag.
        if (IsMassCreateApofasiVathmoModalOpen && GridObservableData != null)
        {
            __builder.OpenComponent<Modal>(577);
            __builder.AddAttribute(578, "WindowSize", "lg");
            __builder.AddAttribute(579, "Title", "Μαζική Δημιουργία Απόφασης Βαθμού");
            __builder.AddAttribute(580, "IsOpen", IsMassCreateApofasiVathmoModalOpen);
            __builder.AddAttribute(581, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsMassCreateApofasiVathmoModalOpen = !IsMassCreateApofasiVathmoModalOpen));
            __builder.AddAttribute(582, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenComponent<MassCreateApofasiVathmou>(583);
                // The grade dialog gets the same Model.Id and selection as the step dialog. Only
                // the child component type differs.
                modalBuilder.AddAttribute(584, "YpologismosId", Model.Id);
                modalBuilder.AddAttribute(585, "SelectedErgazomenoi", SelectedErgazomenoi);
                modalBuilder.AddAttribute(586, "ActionCompleted", EventCallback.Factory.Create(this, async () => await OnApofaseisCreationCompleted()));
                modalBuilder.CloseComponent();
            }));
            __builder.CloseComponent();
        }

        // The confirmation dialog stays in the tree and shows or hides through Visible, so its
        // state lasts across renders.
        __builder.OpenComponent<ConfirmationDialog>(587);
        // The confirmation shows whenever IdToDelete holds a value. Cancel clears it, which hides
        // the dialog again.
        __builder.AddAttribute(588, "OnConfirm", EventCallback.Factory.Create(this, DeleteYpologismoProsopikouErgazomenos));
        // Visible is true whenever IdToDelete holds a value. Setting that value in a row button is
        // all it takes to open the dialog.
        __builder.AddAttribute(589, "Visible", IdToDelete.HasValue);
        // Cancel resets IdToDelete to null, so the next click on any row's button opens the dialog
        // again with that row's Id.
        __builder.AddAttribute(590, "OnCancel", EventCallback.Factory.Create(this, () => IdToDelete = null));
        // The text speaks of deleting the employee's calculation, while the row button's title
        // speaks of excluding it from the calculation.
        __builder.AddAttribute(591, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον υπολογισμό του εργαζόμενο;");
        __builder.AddAttribute(592, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        __builder.CloseComponent();
    }
}
