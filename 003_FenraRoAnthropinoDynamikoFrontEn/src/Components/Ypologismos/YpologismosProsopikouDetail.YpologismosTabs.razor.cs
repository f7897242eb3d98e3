/*
 * Builds the tab strip of a detail component by hand with RenderTreeBuilder calls instead of Razor
 * markup. There is a parameters form tab, an employees tab, an excluded-employees tab, and zero,
 * one or two decision tabs chosen by Model.LogosYpologismou. The form fields come from small
 * RenderFragment factories (DatePicker, ComboBox, MultiSelect, SwitchField, NumberInput), each
 * binding a current value, a setter callback and a value expression. RenderField and
 * RenderFieldWithAnenerga then wrap each fragment in a labelled column. IsYpologismeno controls
 * both sides: when it is true every input is disabled and the result tabs become usable. Child
 * lists report back through callbacks that reload data with ReloadYpologismosData or
 * InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    [Authorize]
    [Route("/YpologismosProsopikou/Create")]
    [Route("/YpologismosProsopikou/{YpologismosProsopikouId:int}/")]
    [Layout(typeof(LayoutChooser))]

    public partial class YpologismosProsopikouDetail : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Emits three fixed tabs and then up to two conditional ones. Each tab block uses its own
        /// fixed range of sequence numbers (233, 240, 250, 260, 270), so the diff can tell which
        /// conditional tab is present between renders. For example, KlimakiaKaiVathmoi yields five
        /// tabs, Klimakia or Vathmoi yields four, and any other value yields three.
        /// </summary>
        private void RenderYpologismosTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(233);
            builder.AddAttribute(234, "Title", "Παράμετροι Υπολογισμού");
            // The parameters tab is locked only while the state is SeEkselixi, whereas the other
            // tabs depend on IsYpologismeno instead.
            builder.AddAttribute(235, "Disabled", Model.Katastasi == KatastasiYpologismou.SeEkselixi);
            builder.AddAttribute(236, "ChildContent", (RenderFragment)RenderParametroiYpologismou);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(240);
            builder.AddAttribute(241, "Disabled", !IsYpologismeno);
            // The header is a fragment rather than a plain Title so that it can carry the count
            // badge drawn by RenderTabHeader.
            builder.AddAttribute(242, "HeaderTemplate", (RenderFragment)(header => RenderTabHeader(header, "Σχετικοί Εργαζόμενοι", Model.ErgazomenoiYpologismouTotalCount)));
            builder.AddAttribute(243, "Content", (RenderFragment)RenderSxetikoiErgazomenoi);
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(250);
            builder.AddAttribute(251, "Disabled", !IsYpologismeno);
            // A literal 0 is passed, so this header never shows a badge whatever the list
            // contains.
            builder.AddAttribute(252, "HeaderTemplate", (RenderFragment)(header => RenderTabHeader(header, "Εξαιρούμενοι Εργαζόμενοι", 0)));
            builder.AddAttribute(253, "Content", (RenderFragment)(content =>
            {
                // Sequence numbers restart at 0 here because each RenderFragment lambda builds its
                // own frame range, separate from the outer builder.
                content.OpenComponent<YpologismosProsopikouEksairoumenoiErgazomenoiList>(0);
                content.AddAttribute(1, "Model", Model);
                // Because the callback is created with this as receiver, the component re-renders
                // after ReloadYpologismosData has been awaited, so the tab counts refresh once an
                // exclusion is removed.
                content.AddAttribute(2, "OnAnairesiEksairesisCompleted", EventCallback.Factory.Create(this, async () => await ReloadYpologismosData()));
                content.CloseComponent();
            }));
            builder.CloseComponent();

            // The decision tab for Klimakia is shown for either of the two reasons that include
            // it, and the tab at 71 follows the same pattern for Vathmoi.
            if (Model.LogosYpologismou == LogosYpologismouProsopikou.Klimakia || Model.LogosYpologismou == LogosYpologismouProsopikou.KlimakiaKaiVathmoi)
            {
                builder.OpenComponent<TabStripTab>(260);
                builder.AddAttribute(261, "Disabled", !IsYpologismeno);
                builder.AddAttribute(262, "HeaderTemplate", (RenderFragment)(header => RenderTabHeader(header, "Αποφάσεις Κλιμακίων", Model.ErgazomenoiYpologismouPouEcheiPartheiApofasiKlimakiouCount)));
                builder.AddAttribute(263, "Content", (RenderFragment)(content =>
                {
                    content.OpenComponent<ApofaseisKlimakionList>(0);
                    content.AddAttribute(1, "YpologismosProsopikouId", (int?)Model.Id);
                    content.CloseComponent();
                }));
                builder.CloseComponent();
            }

            if (Model.LogosYpologismou == LogosYpologismouProsopikou.Vathmoi || Model.LogosYpologismou == LogosYpologismouProsopikou.KlimakiaKaiVathmoi)
            {
                builder.OpenComponent<TabStripTab>(270);
                builder.AddAttribute(271, "Disabled", !IsYpologismeno);
                builder.AddAttribute(272, "HeaderTemplate", (RenderFragment)(header => RenderTabHeader(header, "Αποφάσεις Βαθμών", Model.ErgazomenoiYpologismouPouEcheiPartheiApofasiVathmouCount)));
                builder.AddAttribute(273, "Content", (RenderFragment)(content =>
                {
                    content.OpenComponent<ApofaseisVathmonList>(0);
                    content.AddAttribute(1, "YpologismosProsopikouId", (int?)Model.Id);
                    content.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }

        /// <summary>
        /// Draws a tab title followed by a space, plus a superscript bold badge only when count is
        /// above zero. For example, count 12 gives the title and a badge reading 12, while a count
        /// of 0 or below gives the title alone. The badge frames keep their fixed numbers whether
        /// or not they are emitted, which the diff allows.
        /// </summary>
        private static void RenderTabHeader(RenderTreeBuilder builder, string title, long count)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "pr-1");
            builder.AddContent(2, title + " ");
            if (count > 0)
            {
                builder.OpenElement(3, "sup");
                builder.AddAttribute(4, "class", "items-count-circle bg-success");
                builder.OpenElement(5, "b");
                builder.AddContent(6, count.ToString());
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();
        }

        /// <summary>
        /// Lays out the parameter form as one outer row and column holding five form-group rows.
        /// Each row's sequence numbers start at 10, 20, 30, 50 and 60. The numbers passed to
        /// RenderField, 12 to 66, become region ids, so every field has its own stable slot.
        /// </summary>
        private void RenderParametroiYpologismou(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-12 mb-2 mt-");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "form-group row");
            // Each date field writes straight into Model through the setter lambda. The expression
            // lambda lets the Telerik component identify the bound field for forms and validation.
            RenderField(builder, 12, "col", "<label>Από Ημ. Διορισμού</label>",
                DatePicker(Model.ApoImerominiaDiorismou, value => Model.ApoImerominiaDiorismou = value, () => Model.ApoImerominiaDiorismou));
            RenderField(builder, 13, "col", "<label>Έως Ημ. Διορισμού</label>",
                DatePicker(Model.EosImerominiaDiorismou, value => Model.EosImerominiaDiorismou = value, () => Model.EosImerominiaDiorismou));
            RenderField(builder, 14, "col", "<label>Ημ. Από Έναρξη Σύμβασης</label>",
                DatePicker(Model.ApoEnarksiSymvasis, value => Model.ApoEnarksiSymvasis = value, () => Model.ApoEnarksiSymvasis));
            RenderField(builder, 15, "col", "<label>Ημ. Έως Έναρξη Σύμβασης</label>",
                DatePicker(Model.EosEnarksiSymvasis, value => Model.EosEnarksiSymvasis = value, () => Model.EosEnarksiSymvasis));
            RenderField(builder, 16, "col", "<label>Ημ. Από Λήξης Σύμβασης</label>",
                DatePicker(Model.ApoLiksiSymvasis, value => Model.ApoLiksiSymvasis = value, () => Model.ApoLiksiSymvasis));
            RenderField(builder, 17, "col", "<label>Ημ. Έως Λήξης Σύμβασης</label>",
                DatePicker(Model.EosLiksiSymvasis, value => Model.EosLiksiSymvasis = value, () => Model.EosLiksiSymvasis));
            builder.CloseElement();

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "form-group row");
            // The selection is held in the component property SelectedKatastasiErgazomenou rather
            // than on Model. ComboBox always binds "Key" and "Value", so the items in Katastaseis
            // must expose those members.
            RenderField(builder, 22, "form-group col", "<label>Κατάσταση Εργαζομένων</label>",
                ComboBox(Katastaseis, SelectedKatastasiErgazomenou, value => SelectedKatastasiErgazomenou = value, () => SelectedKatastasiErgazomenou));
            // autoClose false is passed through as AutoClose, so the dropdown stays open between
            // picks. The value is a List<int>, so the "Key" member of each item must be an int.
            RenderField(builder, 23, "form-group col", "<label>Είδος Απασχόλησης</label>",
                MultiSelect(EidosApascholisis, "Key", "Value", false, SelectedEidiApascholisis, value => SelectedEidiApascholisis = value, () => SelectedEidiApascholisis));
            RenderField(builder, 24, "form-group col", "<label>Είδος Εργαζομένου</label>",
                MultiSelect(EidosErgazomenou, "Key", "Value", false, SelectedEidiErgazomenou, value => SelectedEidiErgazomenou = value, () => SelectedEidiErgazomenou));
            RenderField(builder, 25, "form-group col", "<label>Είδος Σύμβασης</label>",
                MultiSelect(EidiSymvasis, "Id", "Perigrafi", false, SelectedEidiSymvasis, value => SelectedEidiSymvasis = value, () => SelectedEidiSymvasis));
            RenderField(builder, 26, "form-group col", "<label>Κατ. Εκπαιδευσης</label>",
                MultiSelect(KatigoriesEkpaidefsis, "Key", "Value", false, SelectedKatigoriesEkpaidefsis, value => SelectedKatigoriesEkpaidefsis = value, () => SelectedKatigoriesEkpaidefsis));
            // The checkbox in the label is bound to Model.IsEmfanisiAnenergonKladonEnabled, and
            // its change also runs OnEmfanisiAnenergonKladonChanged. The list draws from
            // FilteredKladoi, while the excluded-branch field at 65 uses the full Kladoi list.
            RenderFieldWithAnenerga(builder, 27, "Κλάδος", "Ανενεργοί", () => OnEmfanisiAnenergonKladonChanged(),
                Model.IsEmfanisiAnenergonKladonEnabled, value => Model.IsEmfanisiAnenergonKladonEnabled = value, () => Model.IsEmfanisiAnenergonKladonEnabled,
                MultiSelect(FilteredKladoi, "Id", "Perigrafi", false, SelectedKladoi, value => SelectedKladoi = value, () => SelectedKladoi));
            RenderFieldWithAnenerga(builder, 28, "Ειδικότητα", "Ανενεργές", () => OnEmfanisiAnenergonEidikotitonChanged(),
                Model.IsEmfanisiAnenergonEidikotitonEnabled, value => Model.IsEmfanisiAnenergonEidikotitonEnabled = value, () => Model.IsEmfanisiAnenergonEidikotitonEnabled,
                MultiSelect(FilteredEidikotites, "Id", "Perigrafi", false, SelectedEidikotites, value => SelectedEidikotites = value, () => SelectedEidikotites));
            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "form-group row");
            // The item template shows each entry as its Perigrafi followed by its PinakasVathmon
            // in parentheses, for example "X (Y)", while filtering still works on Perigrafi as the
            // text field.
            RenderField(builder, 32, "form-group col", "<label class=\"d-flex align-items-center justify-content-between\"><span>Βαθμός</span></label>",
                MultiSelect(Vathmoi, "Id", "Perigrafi", false, SelectedVathmoi, value => SelectedVathmoi = value, () => SelectedVathmoi,
                    vathmos => item => item.AddContent(0, vathmos.Perigrafi + " (" + vathmos.PinakasVathmon + ")")));
            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "form-group col-6");
            // The organogram filter is rendered inline between the regions 32 and 42, with numbers
            // 33 to 41 so that the sequence keeps ascending. It uses Disabled = IsYpologismeno,
            // which is the same rule as Enabled = !IsYpologismeno on the other inputs.
            builder.OpenComponent<OrganogrammaFilters>(35);
            builder.AddAttribute(36, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnOrganogrammaFilterChanged));
            builder.AddAttribute(37, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, OnOrganogrammaFiltersChanged));
            builder.AddAttribute(38, "SelectedFilters", OrganogrammaFilters);
            builder.AddAttribute(39, "IsTheseisVisible", false);
            builder.AddAttribute(40, "IsErgazomenoiVisible", false);
            builder.AddAttribute(41, "Disabled", IsYpologismeno);
            builder.CloseComponent();
            builder.CloseElement();
            // The age bounds are plain number inputs bound to Model, and no value expression is
            // passed for them.
            RenderField(builder, 42, "form-group col", "<label>Από Ηλικία</label>",
                NumberInput(Model.ApoIlikia, value => Model.ApoIlikia = value));
            RenderField(builder, 43, "form-group col", "<label>Έως Ηλικία</label>",
                NumberInput(Model.EosIlikia, value => Model.EosIlikia = value));
            builder.CloseElement();

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "form-group row");
            RenderField(builder, 52, "col", "<label>Φύλο</label>",
                MultiSelect(Fyla, "Key", "Value", false, SelectedFyla, value => SelectedFyla = value, () => SelectedFyla));
            RenderField(builder, 53, "col d-flex flex-column", "<label>Είναι Βαρέα</label>",
                SwitchField(Model.EinaiVarea, value => Model.EinaiVarea = value, () => Model.EinaiVarea));
            // Passing null for autoClose makes MultiSelect omit the AutoClose attribute, so the
            // component default applies here, unlike the other lists.
            RenderField(builder, 54, "col d-flex flex-column", "<label>Εξαίρεση Ενταγμένων με Τρόπο Ένταξης</label>",
                MultiSelect(EksairesiEntagmenonTropoiEntaksis, "Id", "Perigrafi", null, EksairesiEntagmenonFilter, value => EksairesiEntagmenonFilter = value, () => EksairesiEntagmenonFilter));
            RenderField(builder, 55, "col d-flex flex-column", "<label>Αποσπασμένοι Εργαζόμενοι Φορέα μας</label>",
                ComboBox(EksairesiApospasmenonTypes, Model.EksairesiApospasmenon, value => Model.EksairesiApospasmenon = value, () => Model.EksairesiApospasmenon));
            RenderField(builder, 56, "col-12 mt-1", "<label class=\"d-flex justify-content-between align-items-center\">\r\n    Ετικέτες Σύμβασης\r\n</label>",
                MultiSelect(Etiketes, "Key", "Value", false, SelectedEtiketes, value => SelectedEtiketes = value, () => SelectedEtiketes));
            builder.CloseElement();

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "form-group row");
            // The exclusion row reuses the same data sources as the inclusion fields but binds to
            // separate selection lists, so one entry can be picked in both.
            RenderField(builder, 62, "form-group col-2", "<label>Εξαιρ. Είδος Απασχόλησης</label>",
                MultiSelect(EidosApascholisis, "Key", "Value", false, SelectedEkseroumenaEidiApascholisis, value => SelectedEkseroumenaEidiApascholisis = value, () => SelectedEkseroumenaEidiApascholisis));
            RenderField(builder, 63, "form-group col-2", "<label>Εξαιρ. Είδος Σύμβασης</label>",
                MultiSelect(EidiSymvasis, "Id", "Perigrafi", false, SelectedEkseroumenaEidiSymvasis, value => SelectedEkseroumenaEidiSymvasis = value, () => SelectedEkseroumenaEidiSymvasis));
            RenderField(builder, 64, "form-group col-2", "<label>Εξαιρ. Κατ. Εκπαιδευσης</label>",
                MultiSelect(KatigoriesEkpaidefsis, "Key", "Value", false, SelectedEkseroumenesKatigoriesEkpaidefsis, value => SelectedEkseroumenesKatigoriesEkpaidefsis = value, () => SelectedEkseroumenesKatigoriesEkpaidefsis));
            RenderField(builder, 65, "form-group col-3", "<label>Εξαιρ. Κλάδος</label>",
                MultiSelect(Kladoi, "Id", "Perigrafi", false, SelectedEkseroumenoiKladoi, value => SelectedEkseroumenoiKladoi = value, () => SelectedEkseroumenoiKladoi));
            RenderField(builder, 66, "form-group col-3", "<label>Εξαιρ. Ειδικότητα</label>",
                MultiSelect(Eidikotites, "Id", "Perigrafi", false, SelectedEkseroumenesEidikotites, value => SelectedEkseroumenesEidikotites = value, () => SelectedEkseroumenesEidikotites));
            builder.CloseElement();

            // These two calls close the column and the outer row opened at the top of the method,
            // which balances every OpenElement call.
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Wraps a field in a div with the given column class and a label. OpenRegion gives every
        /// call its own sequence numbering space, so the fixed numbers 0 to 3 inside do not collide
        /// across the many calls. labelMarkup is inserted as raw HTML, so it must be well-formed
        /// markup.
        /// </summary>
        private static void RenderField(RenderTreeBuilder builder, int sequence, string columnClass, string labelMarkup, RenderFragment field)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.AddMarkupContent(2, labelMarkup);
            builder.AddContent(3, field);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds a label with the field title on the left and a small checkbox with its caption on
        /// the right, then renders the field itself below it. The checkbox writes its value through
        /// setShowAnenerga via ValueChanged, and onAnenergaChanged is wired to OnChange. Both label
        /// strings are interpolated into markup, so any HTML in them is interpreted rather than
        /// escaped.
        /// </summary>
        private void RenderFieldWithAnenerga(RenderTreeBuilder builder, int sequence, string label, string anenergaLabel, Action onAnenergaChanged,
            bool? showAnenerga, Action<bool?> setShowAnenerga, Expression<Func<bool?>> showAnenergaExpression, RenderFragment field)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group col");
            builder.OpenElement(2, "label");
            builder.AddAttribute(3, "class", "d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(4, $"<span>{label}</span>");
            builder.OpenElement(5, "span");
            builder.AddAttribute(6, "class", "d-flex align-items-center ml-1");
            builder.AddMarkupContent(7, $"<small>{anenergaLabel}</small>");
            builder.OpenComponent<TelerikCheckBox<bool?>>(8);
            builder.AddAttribute(9, "Class", "ml-1");
            // The factory overload that takes an Action discards the event argument, so
            // onAnenergaChanged needs no parameter.
            builder.AddAttribute(10, "OnChange", EventCallback.Factory.Create<object>(this, onAnenergaChanged));
            builder.AddAttribute(11, "Enabled", !IsYpologismeno);
            builder.AddAttribute(12, "Value", showAnenerga);
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create(this, setShowAnenerga));
            builder.AddAttribute(14, "ValueExpression", showAnenergaExpression);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddContent(15, field);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The returned fragment captures the value passed in during the parent's render, and it
        /// reads IsYpologismeno when the fragment itself executes.
        /// </summary>
        private RenderFragment DatePicker(DateTime? value, Action<DateTime?> setValue, Expression<Func<DateTime?>> valueExpression) => builder =>
        {
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(0);
            builder.AddAttribute(1, "Class", "form-control");
            builder.AddAttribute(2, "Enabled", !IsYpologismeno);
            builder.AddAttribute(3, "Value", value);
            builder.AddAttribute(4, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.AddAttribute(5, "ValueExpression", valueExpression);
            builder.CloseComponent();
        };

        /// <summary>
        /// Generic over item and value types, but "Key" and "Value" are fixed as the member names,
        /// so callers can only pass key/value-shaped data.
        /// </summary>
        private RenderFragment ComboBox<TItem, TValue>(IEnumerable<TItem> data, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression) => builder =>
        {
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(3, "Filterable", true);
            builder.AddAttribute(4, "Placeholder", "Επιλογή...");
            builder.AddAttribute(5, "Data", data);
            builder.AddAttribute(6, "ValueField", "Key");
            builder.AddAttribute(7, "TextField", "Value");
            builder.AddAttribute(8, "ClearButton", true);
            builder.AddAttribute(9, "Enabled", !IsYpologismeno);
            builder.AddAttribute(10, "Value", value);
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.AddAttribute(12, "ValueExpression", valueExpression);
            builder.CloseComponent();
        };

        /// <summary>
        /// Renders a filterable multi-select over int values. AutoClose and ItemTemplate are added
        /// only when supplied, which leaves sequence numbers 2 and 14 unused in those cases, and
        /// that is valid because the numbers stay fixed.
        /// </summary>
        private RenderFragment MultiSelect<TItem>(IEnumerable<TItem> data, string valueField, string textField, bool? autoClose,
            List<int> value, Action<List<int>> setValue, Expression<Func<List<int>>> valueExpression, RenderFragment<TItem> itemTemplate = null) => builder =>
        {
            builder.OpenComponent<TelerikMultiSelect<TItem, int>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            if (autoClose.HasValue)
            {
                builder.AddAttribute(2, "AutoClose", autoClose.Value);
            }
            builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(4, "Filterable", true);
            builder.AddAttribute(5, "Placeholder", "Επιλογή...");
            builder.AddAttribute(6, "Data", data);
            builder.AddAttribute(7, "ValueField", valueField);
            builder.AddAttribute(8, "TextField", textField);
            builder.AddAttribute(9, "ClearButton", true);
            builder.AddAttribute(10, "Enabled", !IsYpologismeno);
            builder.AddAttribute(11, "Value", value);
            builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.AddAttribute(13, "ValueExpression", valueExpression);
            if (itemTemplate != null)
            {
                builder.AddAttribute(14, "ItemTemplate", itemTemplate);
            }
            builder.CloseComponent();
        };

        /// <summary>
        /// Renders a Telerik switch bound to a nullable bool, disabled under the same
        /// IsYpologismeno rule as the other inputs.
        /// </summary>
        private RenderFragment SwitchField(bool? value, Action<bool?> setValue, Expression<Func<bool?>> valueExpression) => builder =>
        {
            builder.OpenComponent<TelerikSwitch<bool?>>(0);
            builder.AddAttribute(1, "Enabled", !IsYpologismeno);
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create(this, setValue));
            builder.AddAttribute(4, "ValueExpression", valueExpression);
            builder.CloseComponent();
        };

        /// <summary>
        /// Writes out by hand the two-way binding of a plain number input. The value is formatted
        /// with the invariant culture. On change, CreateBinder parses the text back to int? with
        /// the same culture and passes it to setValue, so "42" becomes 42 and an empty box gives
        /// null.
        /// </summary>
        private RenderFragment NumberInput(int? value, Action<int?> setValue) => builder =>
        {
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "number");
            builder.AddAttribute(2, "class", "form-control w-100");
            // Blazor drops a boolean attribute whose value is false, so disabled appears in the
            // DOM only when IsYpologismeno is true.
            builder.AddAttribute(3, "disabled", IsYpologismeno);
            builder.AddAttribute(4, "value", BindConverter.FormatValue(value, CultureInfo.InvariantCulture));
            builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value, CultureInfo.InvariantCulture));
            // This tells the renderer that the onchange handler updates the value attribute, so
            // the DOM value and the rendered value stay in step.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        };

        /// <summary>
        /// While the state is SeEkselixi, shows a progress bar, or an empty centred container if
        /// YpologismosProgress is null, and returns early. Otherwise it shows the employee list.
        /// The list uses numbers from 11 upward so that the two branches never share sequence
        /// numbers.
        /// </summary>
        private void RenderSxetikoiErgazomenoi(RenderTreeBuilder builder)
        {
            if (Model.Katastasi == KatastasiYpologismou.SeEkselixi)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "d-flex flex-column align-items-center justify-content-center");
                if (YpologismosProgress != null)
                {
                    builder.OpenElement(2, "div");
                    builder.AddAttribute(3, "class", "m-2");
                    builder.OpenComponent<TaldevelProgressBar>(4);
                    builder.AddAttribute(5, "Value", ProgressBarValue);
                    builder.AddAttribute(6, "HasFinished", YpologismosProgress.YpologismosCompleted);
                    builder.AddAttribute(7, "HasError", YpologismosProgress.HasStoppingError);
                    builder.AddAttribute(8, "HeaderTemplate", (RenderFragment)(header => header.AddContent(0, "Συσχέτιση Ειδικοτήτων")));
                    builder.AddAttribute(9, "InfoTemplate", (RenderFragment)RenderYpologismosProgressInfo);
                    builder.AddAttribute(10, "ErrorTemplate", (RenderFragment)(error => error.AddContent(0, YpologismosProgress.StoppingError)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                builder.CloseElement();
                return;
            }

            builder.OpenComponent<YpologismosErgazomenoiList>(11);
            builder.AddAttribute(12, "Model", Model);
            builder.AddAttribute(13, "SubsetRequest", SubsetRequest);
            // Creating decisions triggers a full InitializeComponent, while a deletion at 345 only
            // reloads the data through ReloadYpologismosData.
            builder.AddAttribute(14, "OnApofaseisCreated", EventCallback.Factory.Create(this, async () => await InitializeComponent()));
            builder.AddAttribute(15, "ReloadErgazomenous", ReloadErgazomenous);
            builder.AddAttribute(16, "OnDeleteCompleted", EventCallback.Factory.Create(this, async () => await ReloadYpologismosData()));
            // The child instance is stored in YpologismosErgazomenoiList after it renders. It
            // stays unassigned until this branch has rendered at least once.
            builder.AddComponentReferenceCapture(17, component => YpologismosErgazomenoiList = (YpologismosErgazomenoiList)component);
            builder.CloseComponent();
        }

        /// <summary>
        /// Writes "computed X of Y" from YpologismosProgress, followed by elapsed and remaining
        /// times, each shown only when its minutes or seconds are above zero. For example, an
        /// elapsed time of 0 minutes 0 seconds omits that span, while 0 minutes 5 seconds shows it.
        /// It reads YpologismosProgress without a null check, and it is handed over as InfoTemplate
        /// only inside the branch that has checked that value.
        /// </summary>
        private void RenderYpologismosProgressInfo(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddContent(1, "Έχουν υπολογισθεί ");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "style", "font-weight:bold");
            builder.AddContent(4, YpologismosProgress.YpologismenoiErgazomenoi);
            builder.CloseElement();
            builder.AddContent(5, " από ");
            builder.OpenElement(6, "span");
            builder.AddAttribute(7, "style", "font-weight:bold");
            builder.AddContent(8, YpologismosProgress.SynoloErgazomenon);
            builder.CloseElement();
            // The elapsed span is skipped only when both of its parts are zero, so a time such as
            // 2 minutes 0 seconds still appears.
            if (YpologismosProgress.TrexonXronosLepta > 0 || YpologismosProgress.TrexonXronosDeuterolepta > 0)
            {
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "ml-2");
                builder.AddContent(11, "Χρόνος που λειτουργεί ο υπολογισμός: Λεπτά: ");
                builder.AddContent(12, YpologismosProgress.TrexonXronosLepta);
                builder.AddContent(13, " Δευτερόλεπτα: ");
                builder.AddContent(14, YpologismosProgress.TrexonXronosDeuterolepta);
                builder.CloseElement();
            }
            // The remaining-time span follows the same rule independently, so either span can
            // appear without the other.
            if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
            {
                builder.OpenElement(15, "span");
                builder.AddAttribute(16, "class", "ml-2");
                builder.AddContent(17, "Χρόνος που απομένει: Λεπτά: ");
                builder.AddContent(18, YpologismosProgress.YpoloipomenosXronosLepta);
                builder.AddContent(19, " Δευτερόλεπτα: ");
                builder.AddContent(20, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
