/*
 * Edits one dated history entry of a payroll item as a form of month pickers, combo boxes, numeric
 * boxes and switches, and saves it through StoicheioMisthodosiasIstorikoHttpService.
 * BuildRenderTree draws the form from Model and from five enabled flags. The change handlers keep
 * TyposYpologismouId, PosoGiaYpologismo and Poso mutually exclusive: choosing one clears the other
 * two and disables their inputs, and emptying it resets all of them through ClearAllAndInit.
 * CheckEnabledAndDisabledControls derives the flags from the values already in Model, both when
 * the component initializes and after each save. IsFullView, fixed at initialization, decides
 * which fields appear and whether most of them can be edited.
 */
#pragma warning disable 1591
#nullable enable
#pragma warning restore 1591
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias
{
#line hidden
    using System;
    using System.Collections.Generic;
    using System.Linq.Expressions;
    using System.Threading.Tasks;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using Microsoft.AspNetCore.Components.WebAssembly.Http;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.RenderTree;
    using Microsoft.JSInterop;
    using FluentValidation;
    using System.ComponentModel.DataAnnotations;
    using Microsoft.AspNetCore.Components.Authorization;
    using Microsoft.Extensions.DependencyInjection;
    using Sotsera.Blazor.Toaster;
    using Telerik.Blazor.Components;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
    using System.Security.Cryptography;
    using System.Net.Http.Json;
    using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using Telerik.Blazor;
    using FenraRo.AnthropinoDynamiko.DomainLogic;
    using FenraRo.AnthropinoDynamiko.Utilities;












    



    /// <summary>
    /// Component that renders and saves a single StoicheioMisthodosiasIstorikoDto passed in by its
    /// parent.
    /// </summary>
    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(global::FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
    public class StoicheioMisthodosiasEidosSymvasisIstorikoDetail : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// Edited in place: every input writes straight back into this object through its
        /// ValueChanged callback, and a create can replace it with the object the service returns.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public StoicheioMisthodosiasIstorikoDto Model { get; set; } = null!;
        /// <summary>
        /// When this is non-null, IsFullView is false and the form shows the reduced, mostly
        /// read-only layout.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public int? StoicheioMisthodosiasKodikosTaldevel { get; set; }
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public bool EpitrepetaiDiamorfosiAnaSymvasi { get; set; } = false;
        /// <summary>
        /// Option lists for the combo boxes; AddComboBox binds their Key as the value and their
        /// Value as the shown text.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public List<Pair<int, string>> TypoiYpologismou { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public List<Pair<string, string>> EapForeisKratiseon { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public List<Pair<int, string>> EapKodikoiApodoxon { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.ParameterAttribute] public List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; } = null!;

        [global::Microsoft.AspNetCore.Components.InjectAttribute] public StoicheioMisthodosiasIstorikoHttpService StoicheioMisthodosiasIstorikoHttpService { get; set; } = null!;

        /// <summary>
        /// Computed once in OnInitialized. It chooses between the full layout and the reduced one
        /// and enables the date pickers and most combo boxes.
        /// </summary>
        public bool IsFullView { get; set; } = false;
        /// <summary>
        /// These four flags enable or disable the inputs for the calculation sources and the
        /// percentage. They are set by CheckEnabledAndDisabledControls, by the three change
        /// handlers and by ClearAllAndInit.
        /// </summary>
        public bool IsTyposYpologismouEnabled { get; set; } = false;
        public bool IsPosoGiaYpologismoEnabled { get; set; } = false;
        public bool IsPosostoEnabled { get; set; } = false;
        public bool IsStatheroPosoEnabled { get; set; } = false;


        #region Lifecycle Methods

        /// <summary>
        /// Runs once per component instance, so later changes to the parameters do not recompute
        /// the flags or IsFullView until the component is created again.
        /// </summary>
        protected override void OnInitialized()
        {
            // Reads Model, so Model must already be set by the parent; with Id 0 it enables the
            // three source inputs and disables the percentage.
            CheckEnabledAndDisabledControls();
            IsFullView = StoicheioMisthodosiasKodikosTaldevel == null && EpitrepetaiDiamorfosiAnaSymvasi;
        }

        #endregion Lifecycle Methods

        #region Rendering

        /// <summary>
        /// Each element and attribute carries a fixed sequence number, so the renderer can match
        /// this tree against the previous one. Branches that are left out, such as the full-view
        /// blocks, skip their numbers instead of renumbering the ones that follow.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Widths are chosen so that each row fills the 12-column grid. In full view the first
            // row has six col-md-2 cells (6×2=12); otherwise it has four col-md-3 cells (4×3=12).
            var firstRowColumnClass = IsFullView ? "col-md-2" : "col-md-3";
            // Second row in full view: three col-md-4 combos (3×4=12); otherwise three col-md-3
            // combos plus the col-md-3 switch column (4×3=12).
            var secondRowColumnClass = IsFullView ? "col-md-4" : "col-md-3";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-12 form-group row mb-2");

            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", firstRowColumnClass);
            builder.OpenElement(6, "label");
            // Shows the stored start date beside the picker, because the picker displays only
            // month and year.
            builder.AddContent(7, "Ημ. Από (" + Model.ImerominiaApo.ToString("dd/MM/yyyy") + ")");
            builder.CloseElement();
            // OnApoChanged snaps the chosen date to a month boundary after ValueChanged has stored
            // it in Model.
            AddMonthPicker(builder, 8, Model.ImerominiaApo, value => Model.ImerominiaApo = value, () => Model.ImerominiaApo, OnApoChanged);
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", firstRowColumnClass);
            builder.OpenElement(11, "label");
            // ImerominiaEos is optional: when it is null the label shows no date in brackets, and
            // OnEosChanged leaves it null.
            builder.AddContent(12, "Ημ. Έως " + (Model.ImerominiaEos.HasValue ? "(" + Model.ImerominiaEos.Value.ToString("dd/MM/yyyy") + ")" : ""));
            builder.CloseElement();
            AddMonthPicker(builder, 13, Model.ImerominiaEos, value => Model.ImerominiaEos = value, () => Model.ImerominiaEos, OnEosChanged);
            builder.CloseElement();

            builder.OpenElement(14, "div");
            builder.AddAttribute(15, "class", firstRowColumnClass);
            AddInfoLabel(builder, 16, "Τύπος Υπολογισμού", "infoToolTipTypos", "Δεν χρησιμοποιείται αν έχετε ορίσει Ποσό για Υπολογισμό ή Σταθερό Ποσό.");
            // Editable only in full view and only while no other calculation source has been
            // chosen; a change runs OnTyposYpolgismouChanged.
            AddComboBox(builder, 17, TypoiYpologismou, Model.TyposYpologismouId, value => Model.TyposYpologismouId = value, () => Model.TyposYpologismouId, IsTyposYpologismouEnabled && IsFullView, OnTyposYpolgismouChanged);
            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", firstRowColumnClass);
            AddInfoLabel(builder, 20, "Ποσό για Υπολογισμό", "infoToolTipPosoGiaYpologismo", "Δεν χρησιμοποιείται αν έχετε ορίσει Σταθερό Ποσό ή Τύπο Υπολογισμού. Πολλαπλασιάζεται με το Ποσοστό.");
            builder.OpenComponent<TelerikNumericTextBox<decimal?>>(21);
            builder.AddAttribute(22, "Min", (decimal?)0m);
            builder.AddAttribute(23, "Class", "form-control");
            builder.AddAttribute(24, "Enabled", IsPosoGiaYpologismoEnabled && IsFullView);
            // The change handler reads Model.PosoGiaYpologismo, so it depends on the ValueChanged
            // callback below having already written the new value.
            builder.AddAttribute(25, "OnChange", EventCallback.Factory.Create<object>(this, OnPosoGiaYpolgismoChanged));
            builder.AddAttribute(26, "Value", Model.PosoGiaYpologismo);
            // Nullable, so clearing the box stores null, and OnPosoGiaYpolgismoChanged then treats
            // it as no selection.
            builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<decimal?>(this, value => Model.PosoGiaYpologismo = value));
            builder.AddAttribute(28, "ValueExpression", (Expression<Func<decimal?>>)(() => Model.PosoGiaYpologismo));
            builder.CloseComponent();
            builder.CloseElement();

            // Percentage and fixed amount are rendered only in full view, so in the reduced layout
            // neither can be seen or changed.
            if (IsFullView)
            {
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "col-md-2");
                AddInfoLabel(builder, 31, "Ποσοστό", "infoToolTipPososto", "Δεν χρησιμοποιείται αν έχετε ορίσει Σταθερό Ποσό.");
                builder.OpenComponent<TelerikNumericTextBox<decimal>>(32);
                // Limited to 0–100 with two decimals. This box has no OnChange handler, so editing
                // it does not change any enabled flag.
                builder.AddAttribute(33, "Decimals", 2);
                builder.AddAttribute(34, "Min", 0m);
                builder.AddAttribute(35, "Max", 100m);
                builder.AddAttribute(36, "Class", "form-control");
                builder.AddAttribute(37, "Enabled", IsPosostoEnabled);
                builder.AddAttribute(38, "Value", Model.Pososto);
                builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.Pososto = value));
                builder.AddAttribute(40, "ValueExpression", (Expression<Func<decimal>>)(() => Model.Pososto));
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "col-md-2");
                AddInfoLabel(builder, 43, "Σταθερό Ποσό", "infoToolTipStatheroPoso", "Δεν χρησιμοποιείται αν έχετε ορίσει Ποσό για Υπολογισμό ή Τύπο Υπολογισμού.");
                builder.OpenComponent<TelerikNumericTextBox<decimal>>(44);
                builder.AddAttribute(45, "Min", 0m);
                builder.AddAttribute(46, "Class", "form-control");
                builder.AddAttribute(47, "Enabled", IsStatheroPosoEnabled);
                // OnStatheroPosoChanged treats a value of 0 as "no fixed amount", because this
                // field is not nullable.
                builder.AddAttribute(48, "OnChange", EventCallback.Factory.Create<object>(this, OnStatheroPosoChanged));
                builder.AddAttribute(49, "Value", Model.Poso);
                builder.AddAttribute(50, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.Poso = value));
                builder.AddAttribute(51, "ValueExpression", (Expression<Func<decimal>>)(() => Model.Poso));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.CloseElement();

            builder.OpenElement(52, "div");
            builder.AddAttribute(53, "class", "col-12 form-group row mb-2");

            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", secondRowColumnClass);
            builder.AddMarkupContent(56, "<label>Φορέας ΕΑΠ</label>");
            // The only combo with allowCustom, so ForeasEAP can hold text that is not in
            // EapForeisKratiseon.
            AddComboBox(builder, 57, EapForeisKratiseon, Model.ForeasEAP, value => Model.ForeasEAP = value, () => Model.ForeasEAP, IsFullView, allowCustom: true);
            builder.CloseElement();

            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", secondRowColumnClass);
            builder.AddMarkupContent(60, "<label>Κωδικός ΕΑΠ Αποδοχών</label>");
            AddComboBox(builder, 61, EapKodikoiApodoxon, Model.KodikosEAPTyposApodoxon, value => Model.KodikosEAPTyposApodoxon = value, () => Model.KodikosEAPTyposApodoxon, IsFullView);
            builder.CloseElement();

            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", secondRowColumnClass);
            builder.AddMarkupContent(64, "<label>Περιγραφή Εκτύπωσης</label>");
            // No enabled argument is passed, so the attribute is omitted and this combo stays at
            // the component's default state in both layouts.
            AddComboBox(builder, 65, StoicheiaMisthodosiasEktyposis, Model.PerigrafiEktyposisId, value => Model.PerigrafiEktyposisId = value, () => Model.PerigrafiEktyposisId);
            builder.CloseElement();

            // The strike-calculation switch appears here only in the reduced layout; in full view
            // the same field is bound again in the third switch row.
            if (!IsFullView)
            {
                AddSwitchColumn(builder, 66, "col-md-3 form-group d-flex flex-column", "Συμμετέχει στον Υπολογισμό Απεργίας", Model.SymmetecheiStonYpologismoApergias, value => Model.SymmetecheiStonYpologismoApergias = value, () => Model.SymmetecheiStonYpologismoApergias);
            }

            builder.CloseElement();

            // These switch rows exist only in full view; in the reduced layout their Model values
            // are neither shown nor changed.
            if (IsFullView)
            {
                builder.OpenElement(67, "div");
                builder.AddAttribute(68, "class", "row col-12 form-group mb-2");

                builder.OpenElement(69, "div");
                builder.AddAttribute(70, "class", "col-md-4 form-group");
                builder.OpenElement(71, "label");
                builder.AddContent(72, "Μείωση Ποσού με Απουσία ");
                builder.AddMarkupContent(73, "<span id=\"infoToolTip\"><i class=\"far fa-question-circle\"></i></span>");
                // Unlike AddInfoLabel, this tooltip targets a fixed element id that is written in
                // the markup just above.
                AddTooltip(builder, 74, "#infoToolTip", "Δεν χρησιμοποιείται αν έχετε επιλέξει Τύπο Υπολογισμού.");
                builder.CloseElement();
                AddSwitch(builder, 75, Model.MeiosiPosouMeApousia, value => Model.MeiosiPosouMeApousia = value, () => Model.MeiosiPosouMeApousia);
                builder.CloseElement();

                AddSwitchColumn(builder, 76, "col-md-4 form-group", "Αναλογία σε Μειωμένο Ωράριο", Model.AnalogiaSeMeiomenoOrario, value => Model.AnalogiaSeMeiomenoOrario = value, () => Model.AnalogiaSeMeiomenoOrario);
                AddSwitchColumn(builder, 77, "col-md-4 form-group", "Ρυθμίζεται το Ποσό στον Εργαζόμενο", Model.EpitrepetaiPosoAnaErgazomeno, value => Model.EpitrepetaiPosoAnaErgazomeno = value, () => Model.EpitrepetaiPosoAnaErgazomeno);
                builder.CloseElement();

                builder.OpenElement(78, "div");
                builder.AddAttribute(79, "class", "row col-12 form-group mb-2");
                AddSwitchColumn(builder, 80, "col-md-4 form-group", "Επιτρέπεται Ποσοστό ανα Εργαζόμενο", Model.EpitrepetaiPosostoAnaErgazomeno, value => Model.EpitrepetaiPosostoAnaErgazomeno = value, () => Model.EpitrepetaiPosostoAnaErgazomeno);
                AddSwitchColumn(builder, 81, "col-md-4 form-group", "Συμμετέχει στο Δώρο Πάσχα", Model.SymmetecheiStoDoroPascha, value => Model.SymmetecheiStoDoroPascha = value, () => Model.SymmetecheiStoDoroPascha);
                AddSwitchColumn(builder, 82, "col-md-4 form-group", "Συμμετέχει στο Δώρο Χριστουγέννων", Model.SymmetecheiStoDoroChristougennon, value => Model.SymmetecheiStoDoroChristougennon = value, () => Model.SymmetecheiStoDoroChristougennon);
                builder.CloseElement();

                builder.OpenElement(83, "div");
                builder.AddAttribute(84, "class", "row col-12 form-group mb-2");
                AddSwitchColumn(builder, 85, "col-md-4 form-group", "Συμμετέχει στο Επίδομα Αδείας", Model.SymmetecheiStoEpidomaAdeias, value => Model.SymmetecheiStoEpidomaAdeias = value, () => Model.SymmetecheiStoEpidomaAdeias);
                AddSwitchColumn(builder, 86, "col-md-4 form-group", "Συμμετέχει στον Υπολογισμό Φόρου", Model.SymmetecheiStonYpologismoForou, value => Model.SymmetecheiStonYpologismoForou = value, () => Model.SymmetecheiStonYpologismoForou);
                AddSwitchColumn(builder, 87, "col-md-4 form-group", "Συμμετέχει στον Υπολογισμό Απεργίας", Model.SymmetecheiStonYpologismoApergias, value => Model.SymmetecheiStonYpologismoApergias = value, () => Model.SymmetecheiStonYpologismoApergias);
                builder.CloseElement();
            }

            builder.CloseElement();

            builder.OpenElement(88, "div");
            builder.AddAttribute(89, "class", "d-flex flex-wrap align-items-center justify-content-center mt-2");
            builder.OpenComponent<EgButton>(90);
            builder.AddAttribute(91, "OnClickButton", EventCallback.Factory.Create(this, OnSaveStoicheioMisthodosiasIstorikoClicked));
            // The caption follows the same Id > 0 test that
            // OnSaveStoicheioMisthodosiasIstorikoClicked uses to choose between update and create.
            builder.AddAttribute(92, "ButtonText", Model!.Id > 0 ? "Αποθήκευση" : "Δημιουργία");
            builder.CloseComponent();
            builder.CloseElement();
        }

        /// <summary>
        /// Generic, so the same helper binds both the DateTime start date and the nullable end
        /// date. Its enabled state comes only from IsFullView.
        /// </summary>
        private void AddMonthPicker<TValue>(RenderTreeBuilder builder, int sequence, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression, Action onChange)
        {
            // OpenRegion gives the helper its own sequence numbering, so it can use 0–8 internally
            // without clashing with the caller's numbers.
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikDatePicker<TValue>>(0);
            builder.AddAttribute(1, "Class", "form-control");
            // With a Year bottom view the calendar stops at months, so the user picks a month
            // rather than a day.
            builder.AddAttribute(2, "BottomView", CalendarView.Year);
            builder.AddAttribute(3, "Format", "MMM yyyy");
            builder.AddAttribute(4, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
            builder.AddAttribute(5, "Enabled", IsFullView);
            builder.AddAttribute(6, "Value", value);
            builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddAttribute(8, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Attributes that are optional are added only when requested, so an omitted enabled or
        /// onChange leaves the component's own default in place.
        /// </summary>
        private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, List<TItem> data, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression, bool? enabled = null, Action? onChange = null, bool allowCustom = false)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(3, "Data", data);
            builder.AddAttribute(4, "ValueField", "Key");
            builder.AddAttribute(5, "TextField", "Value");
            builder.AddAttribute(6, "Placeholder", "Επιλογή...");
            builder.AddAttribute(7, "Filterable", true);
            builder.AddAttribute(8, "ClearButton", true);
            // The guarded attributes keep fixed sequence numbers (9, 10, 11) whether or not they
            // are emitted, which keeps the numbering stable across renders.
            if (allowCustom)
            {
                builder.AddAttribute(9, "AllowCustom", true);
            }
            if (enabled.HasValue)
            {
                builder.AddAttribute(10, "Enabled", enabled.Value);
            }
            if (onChange != null)
            {
                builder.AddAttribute(11, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
            }
            builder.AddAttribute(12, "Value", value);
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddAttribute(14, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps AddSwitch in a labelled column div, so one call produces a complete grid cell.
        /// </summary>
        private void AddSwitchColumn(RenderTreeBuilder builder, int sequence, string cssClass, string label, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", cssClass);
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            AddSwitch(builder, 4, value, setValue, valueExpression);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// The switch has no Enabled attribute, so every switch stays editable whatever IsFullView
        /// and the enabled flags are.
        /// </summary>
        private void AddSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikSwitch<bool>>(0);
            builder.AddAttribute(1, "Class", "float-right");
            builder.AddAttribute(2, "OnLabel", "ΝΑΙ");
            builder.AddAttribute(3, "OffLabel", "ΟΧΙ");
            builder.AddAttribute(4, "Value", value);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.AddAttribute(6, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Builds a label followed by a question-mark icon whose id the tooltip targets through a
        /// "#" selector, so each tooltipId passed in must match an element id in the page.
        /// </summary>
        private static void AddInfoLabel(RenderTreeBuilder builder, int sequence, string text, string tooltipId, string tooltipText)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "label");
            builder.AddAttribute(1, "class", "d-flex");
            builder.AddContent(2, text);
            builder.AddMarkupContent(3, "<div id=\"" + tooltipId + "\" class=\"ml-1\"><i id=\"" + tooltipId + "\" class=\"far fa-question-circle\"></i></div>");
            AddTooltip(builder, 4, "#" + tooltipId, tooltipText);
            builder.CloseElement();
            builder.CloseRegion();
        }

        private static void AddTooltip(RenderTreeBuilder builder, int sequence, string targetSelector, string text)
        {
            // The template ignores its context and always shows the fixed text passed in.
            RenderFragment<TooltipTemplateContext> template = context => templateBuilder => templateBuilder.AddMarkupContent(0, "<p>" + text + "</p>");

            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikTooltip>(0);
            builder.AddAttribute(1, "TargetSelector", targetSelector);
            // Opens on click rather than on hover, 300px wide, below the icon.
            builder.AddAttribute(2, "ShowOn", TooltipShowEvent.Click);
            builder.AddAttribute(3, "Width", "300px");
            builder.AddAttribute(4, "Position", TooltipPosition.Bottom);
            builder.AddAttribute(5, "Template", template);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        #endregion Rendering

        #region Event Handlers         
        
        /// <summary>
        /// Chooses the call by Id: positive ids are updated, and anything else is created.
        /// </summary>
        public async Task OnSaveStoicheioMisthodosiasIstorikoClicked()
		{

            if (Model!.Id > 0)
            {
                await StoicheioMisthodosiasIstorikoHttpService!.Update(Model);
            }
            else
            {
                var stoicheioMisthodosiasIstorikoDto = await StoicheioMisthodosiasIstorikoHttpService!.Create(Model);
                if (stoicheioMisthodosiasIstorikoDto != null)
                {
                    // Replaces Model only when the create returns an object; a null result keeps
                    // the unsaved Model, so the next click tries to create it again.
                    Model = stoicheioMisthodosiasIstorikoDto;
                }
            }

            // The enabled flags are rebuilt from the saved values, and StateHasChanged redraws the
            // form, including the button caption, which becomes the update caption once the
            // returned Id is positive.
            CheckEnabledAndDisabledControls();
            StateHasChanged();
        }

        /// <summary>
        /// Runs after the picker has stored the date, and replaces it with FirstDayOfMonth of that
        /// date, so the start date always comes from that extension.
        /// </summary>
        public void OnApoChanged()
        {
            Model.ImerominiaApo = Model.ImerominiaApo.FirstDayOfMonth();
        }

        /// <summary>
        /// The end counterpart of OnApoChanged uses LastDayOfMonth. It is skipped when the picker
        /// was cleared, so an open-ended range stays null.
        /// </summary>
        public void OnEosChanged()
        {
            if (Model.ImerominiaEos.HasValue)
            {
                Model.ImerominiaEos = Model.ImerominiaEos.Value.LastDayOfMonth();
            }
        }

        /// <summary>
        /// Choosing a calculation type clears PosoGiaYpologismo and Poso and locks both inputs, and
        /// it enables the percentage that the type uses. Clearing the combo resets every source
        /// through ClearAllAndInit.
        /// </summary>
        private void OnTyposYpolgismouChanged()
        {            
            if (Model.TyposYpologismouId.HasValue)
            {
                Model.PosoGiaYpologismo = null;
                Model.Poso = 0;

                IsPosoGiaYpologismoEnabled = false;                
                IsStatheroPosoEnabled = false;
                IsPosostoEnabled = true;

                return;
            }

            ClearAllAndInit();
        }

        /// <summary>
        /// Example: entering 250 sets Poso to 0 and TyposYpologismouId to null, locks those two
        /// inputs and enables Pososto as the multiplier. Clearing the box back to null resets all
        /// the sources.
        /// </summary>
        private void OnPosoGiaYpolgismoChanged()
        {
            if (Model.PosoGiaYpologismo.HasValue)
            {
                Model.Poso = 0;
                Model.TyposYpologismouId = null;

                IsTyposYpologismouEnabled = false;                
                IsStatheroPosoEnabled = false;
                IsPosostoEnabled = true;

                return;
            }

            ClearAllAndInit();
        }

        /// <summary>
        /// Example: entering 500 clears PosoGiaYpologismo and TyposYpologismouId, sets Pososto to 0
        /// and locks all three other inputs, leaving only the fixed amount editable. Setting it
        /// back to 0 counts as empty and calls ClearAllAndInit.
        /// </summary>
        private void OnStatheroPosoChanged()
        {
            if (Model.Poso != 0)
            {
                Model.PosoGiaYpologismo = null;
                Model.Pososto = 0;
                Model.TyposYpologismouId = null;

                IsTyposYpologismouEnabled = false;                
                IsPosoGiaYpologismoEnabled = false;
                IsPosostoEnabled = false;

                return;
            }

            ClearAllAndInit();
        }

        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// Checks in priority order: a new record (Id 0), then PosoGiaYpologismo, then a positive
        /// Poso, then TyposYpologismouId. The first match sets the flags and returns. If none
        /// matches, every flag keeps its current value.
        /// </summary>
        private void CheckEnabledAndDisabledControls()
        {
            // A new record starts with all three sources open and the percentage locked, the same
            // state that ClearAllAndInit produces.
            if (Model!.Id == 0)
            {
                IsTyposYpologismouEnabled = true;
                IsPosoGiaYpologismoEnabled = true;
                IsStatheroPosoEnabled = true;
                IsPosostoEnabled = false;

                return;
            }

            // Checked before Poso, so a record that holds both a PosoGiaYpologismo and a positive
            // Poso follows the PosoGiaYpologismo layout.
            if (Model.PosoGiaYpologismo != null)
            {
                IsPosoGiaYpologismoEnabled = true;
                IsStatheroPosoEnabled = false;
                IsTyposYpologismouEnabled = false;                
                IsPosostoEnabled = true;

                return;
            }

            // Uses Poso > 0, whereas OnStatheroPosoChanged uses Poso != 0.
            if (Model.Poso > 0)
            {
                IsTyposYpologismouEnabled = false;                
                IsPosoGiaYpologismoEnabled = false;                
                IsPosostoEnabled = false;
                IsStatheroPosoEnabled = true;

                return;
            }

            // When only a calculation type is stored, the percentage and the type combo are
            // enabled and the fixed amount is locked.
            if (Model.TyposYpologismouId !=null)
            {
                IsStatheroPosoEnabled = false;                                
                IsPosostoEnabled = false;
                IsPosostoEnabled = true;
                IsTyposYpologismouEnabled = true;

                return;
            }                                    
        }

        /// <summary>
        /// Returns the calculation section to its neutral state: all three source values and the
        /// percentage are emptied, the three source inputs are enabled, and the percentage is
        /// locked until a type or a PosoGiaYpologismo is chosen.
        /// </summary>
        private void ClearAllAndInit()
        {
            Model!.TyposYpologismouId = null;
            Model.PosoGiaYpologismo = null;
            Model.Poso = 0;
            Model.Pososto = 0;

            IsTyposYpologismouEnabled = true;
            IsPosoGiaYpologismoEnabled = true;
            IsPosostoEnabled = false;
            IsStatheroPosoEnabled = true;
        }

        #endregion Private Methods
    }
}
#pragma warning restore 1591
