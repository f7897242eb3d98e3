/*
 * Renders the basic-details section of an employee form for an ErgazomenosDto by building the
 * render tree by hand instead of from Razor markup. The parent supplies the Model, the app state
 * service and the two lookup lists. Every input writes its change straight back into the same
 * Model object, so the parent sees edits without any extra event. Small helper methods each wrap
 * one control in its own region, so their internal sequence numbers can start at zero without
 * colliding with the numbers in BuildRenderTree. The front-end options decide whether the Afm and
 * Amka labels show a required asterisk.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi.Partials
{
    [Layout(typeof(MainLayout))]
    public class ErgazomenosOrganogrammaVasikaPedia : ComponentBase
    {
        /// <summary>
        /// The object every field reads from and writes to. The null! default means the parent must
        /// set it before the first render, because BuildRenderTree dereferences it at once.
        /// </summary>
        [Parameter]
        public ErgazomenosDto Model { get; set; } = null!;

        [Parameter]
        public EditContext FormEditContext { get; set; } = null!;

        /// <summary>
        /// Only FrontEndOptions is read from this service. When FrontEndOptions is null, the Afm
        /// and Amka checks count as disabled.
        /// </summary>
        [Parameter]
        public IOrganogrammaAppStateService AppStateService { get; set; } = null!;

        /// <summary>
        /// Key/Value pairs for the gender combo box. The Key is the int that SelectedFylo casts to
        /// Fylo, and the Value is the displayed text. A null list is passed to the combo box
        /// unchanged as its Data.
        /// </summary>
        [Parameter]
        public List<Pair<int, string>>? Fyla { get; set; }

        [Parameter]
        public List<Pair<int, string>>? EidiTaftotitas { get; set; }

        /// <summary>
        /// Bridges the nullable Fylo enum on Model and the nullable int the combo box binds to. For
        /// example, picking key 2 stores (Fylo)2, and a null value stores null. The cast does not
        /// check that the int is a defined enum member.
        /// </summary>
        public int? SelectedFylo
        {
            get
            {
                return Model.Fylo.HasValue ? (int)Model.Fylo.Value : null;
            }
            set
            {
                Model.Fylo = value == null ? null : (Fylo)value;
            }
        }

        /// <summary>
        /// Turns empty or whitespace-only input into null, so "   " is stored as null and the
        /// required asterisk shows again. Other input is stored as typed: " 123 " keeps its spaces.
        /// </summary>
        public string? SelectedAfm 
        { 
            get => Model.Afm; 
            set => Model.Afm = string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// Same blank-to-null rule as SelectedAfm, applied to Model.Amka.
        /// </summary>
        public string? SelectedAmka
        {
            get => Model.Amka;
            set => Model.Amka = string.IsNullOrWhiteSpace(value) ? null : value;
        }

        /// <summary>
        /// Sequence numbers are fixed literals that rise in source order. Blazor's diff matches
        /// frames by them across renders, so each number must stay unique and stable. That is why
        /// the if/else branches below use different numbers, such as 52 and 53.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // True only when options exist and the disable flag is off. It changes only which
            // label is rendered; the HTML required attribute on Afm and Amka is set either way.
            var checksEnabled = AppStateService.FrontEndOptions != null && !AppStateService.FrontEndOptions.IsErgazomenosChecksDisabled;

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-4");
            builder.AddMarkupContent(4, "<label>Κωδικός</label>");
            // The helper opens a region at sequence 5, so its inner numbers 0 to 5 do not clash
            // with sequence 6 and onward here.
            AddTextInput(builder, 5, "form-control", false, Model.Kodikos, value => Model.Kodikos = value);
            builder.CloseElement();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "col-md-4");
            builder.AddMarkupContent(8, "<label>Φύλο</label>");
            AddComboBox(builder, 9, Fyla, SelectedFylo, value => SelectedFylo = value, () => SelectedFylo);
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-md-4");
            builder.AddMarkupContent(12, "<label>Ημ. Γέννησης</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(13);
            // DateTime.Now is evaluated on every render, so the latest selectable date moves with
            // the clock and future birth dates cannot be picked.
            builder.AddAttribute(14, "Max", DateTime.Now);
            builder.AddAttribute(15, "Value", Model.ImerominiaGennisis);
            builder.AddAttribute(16, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => { Model.ImerominiaGennisis = value; }));
            // Gives the date picker the Model property as an expression, so it can identify the
            // field it edits.
            builder.AddAttribute(17, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaGennisis));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "form-group row");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col-md-6");
            // The asterisk shows only while the surname is empty. After a change is committed and
            // the component re-renders, it disappears.
            AddRequiredLabel(builder, 22, "Επώνυμο", string.IsNullOrWhiteSpace(Model.Eponimo));
            // isRequired true adds the browser-level required attribute; it is separate from the
            // EditContext validation shown by the message below.
            AddTextInput(builder, 23, "form-control font-weight-bold", true, Model.Eponimo, value => Model.Eponimo = value);
            AddValidationMessage(builder, 24, () => Model.Eponimo);
            builder.CloseElement();

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "col-md-6");
            AddRequiredLabel(builder, 27, "Όνομα", string.IsNullOrWhiteSpace(Model.Onoma));
            AddTextInput(builder, 28, "form-control font-weight-bold", true, Model.Onoma, value => Model.Onoma = value);
            AddValidationMessage(builder, 29, () => Model.Onoma);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "form-group row");

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "col-md-3");
            builder.AddMarkupContent(34, "<label>Όνομα Πατρός</label>");
            AddTextInput(builder, 35, "form-control font-weight-bold", false, Model.OnomaPatros, value => Model.OnomaPatros = value);
            builder.CloseElement();

            builder.OpenElement(36, "div");
            builder.AddAttribute(37, "class", "col-md-3");
            builder.AddMarkupContent(38, "<label>Επώνυμο Πατρός</label>");
            AddTextInput(builder, 39, "form-control", false, Model.EponimoPatros, value => Model.EponimoPatros = value);
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "col-md-3");
            builder.AddMarkupContent(42, "<label>Όνομα Μητρός</label>");
            AddTextInput(builder, 43, "form-control", false, Model.OnomaMitros, value => Model.OnomaMitros = value);
            builder.CloseElement();

            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "col-md-3");
            builder.AddMarkupContent(46, "<label>Επώνυμο Μητρός</label>");
            AddTextInput(builder, 47, "form-control", false, Model.EponimoMitros, value => Model.EponimoMitros = value);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "form-group row");

            builder.OpenElement(50, "div");
            builder.AddAttribute(51, "class", "col-md-3");
            if (checksEnabled)
            {
                AddRequiredLabel(builder, 52, "ΑΦΜ", string.IsNullOrWhiteSpace(Model.Afm));
            }
            else
            {
                builder.AddMarkupContent(53, "<label>ΑΦΜ</label>");
            }
            // The input binds through SelectedAfm so the blank-to-null rule applies, while the
            // validation message points at Model.Afm, which is the same underlying value.
            AddTextInput(builder, 54, "form-control", true, SelectedAfm, value => SelectedAfm = value);
            AddValidationMessage(builder, 55, () => Model.Afm);
            builder.CloseElement();

            builder.OpenElement(56, "div");
            builder.AddAttribute(57, "class", "col-md-3");
            if (checksEnabled)
            {
                AddRequiredLabel(builder, 58, "ΑΜΚΑ", string.IsNullOrWhiteSpace(Model.Amka));
            }
            else
            {
                builder.AddMarkupContent(59, "<label>ΑΜΚΑ</label>");
            }
            AddTextInput(builder, 60, "form-control", true, SelectedAmka, value => SelectedAmka = value);
            AddValidationMessage(builder, 61, () => Model.Amka);
            builder.CloseElement();

            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "col-md-3");
            // The asterisk shows only when an identity number is entered but no kind is chosen.
            // For example, number "X1" with no kind shows it, and both empty hides it.
            AddRequiredLabel(builder, 64, "Είδος ΑΔΤ", !string.IsNullOrWhiteSpace(Model.ArithmosTaftotitas) && !Model.EidosTaftotitasId.HasValue);
            builder.OpenElement(65, "div");
            AddComboBox(builder, 66, EidiTaftotitas, Model.EidosTaftotitasId, value => Model.EidosTaftotitasId = value, () => Model.EidosTaftotitasId);
            AddValidationMessage(builder, 67, () => Model.EidosTaftotitasId);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(68, "div");
            builder.AddAttribute(69, "class", "col-md-3");
            builder.AddMarkupContent(70, "<label>ΑΔΤ</label>");
            // Editing this number re-renders the component, which can switch the identity-kind
            // asterisk above on or off.
            AddTextInput(builder, 71, "form-control", false, Model.ArithmosTaftotitas, value => Model.ArithmosTaftotitas = value);
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(72, "div");
            builder.AddAttribute(73, "class", "form-group row mb-2");
            builder.OpenElement(74, "div");
            builder.AddAttribute(75, "class", "col-12");
            builder.AddMarkupContent(76, "<label>Σχόλια</label>");
            builder.OpenElement(77, "textarea");
            builder.AddAttribute(78, "style", "height:80%;");
            builder.AddAttribute(79, "type", "text");
            builder.AddAttribute(80, "class", "form-control");
            builder.AddAttribute(81, "placeholder", "Σχόλια");
            // Uses the same manual binding as AddTextInput. The formatted value goes out, the
            // onchange binder writes back to Model.Scholio, and SetUpdatesAttributeName marks
            // "value" as changed by the browser so the renderer's tree stays in step with what was
            // typed.
            builder.AddAttribute(82, "value", BindConverter.FormatValue(Model.Scholio));
            builder.AddAttribute(83, "onchange", EventCallback.Factory.CreateBinder(this, value => Model.Scholio = value, Model.Scholio));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Emits one text input bound on the change event, which fires when the edit is committed
        /// rather than on every keystroke. Sequence 3 is skipped when not required, which is
        /// allowed because numbers only need to rise.
        /// </summary>
        private void AddTextInput(RenderTreeBuilder builder, int sequence, string cssClass, bool isRequired, string? value, Action<string?> setter)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "input");
            builder.AddAttribute(1, "type", "text");
            builder.AddAttribute(2, "class", cssClass);
            if (isRequired)
            {
                builder.AddAttribute(3, "required");
            }
            builder.AddAttribute(4, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder(this, setter, value));
            // Tells the renderer that the browser itself updates the value attribute, so the diff
            // accounts for user typing and does not treat the field as stale.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Emits a filterable Telerik combo box over Key/Value pairs with a clear button.
        /// ValueChanged calls the caller's setter, and valueExpression is passed through so
        /// validation can match the bound Model property.
        /// </summary>
        private void AddComboBox(RenderTreeBuilder builder, int sequence, List<Pair<int, string>>? data, int? value, Action<int?> setter, Expression<Func<int?>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "Data", data);
            builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
            // TextField and ValueField are property names given as strings, so the combo box
            // relies on the items exposing properties named Value and Key.
            builder.AddAttribute(4, "TextField", "Value");
            builder.AddAttribute(5, "ValueField", "Key");
            builder.AddAttribute(6, "Placeholder", "Επιλογή...");
            builder.AddAttribute(7, "Filterable", true);
            builder.AddAttribute(8, "ClearButton", true);
            builder.AddAttribute(9, "Value", value);
            builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create(this, setter));
            builder.AddAttribute(11, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Wraps the shared RequiredLabel component. Each caller computes when the asterisk is
        /// visible, usually from whether the field is still empty.
        /// </summary>
        private static void AddRequiredLabel(RenderTreeBuilder builder, int sequence, string labelText, bool isAsteriskVisible)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<RequiredLabel>(0);
            builder.AddAttribute(1, "LabelText", labelText);
            builder.AddAttribute(2, "IsAsteriskVisible", isAsteriskVisible);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Generic over the property type so that ValidationMessage&lt;TValue&gt; accepts the
        /// expression as its For. ValidationMessage needs an EditContext cascaded from an enclosing
        /// form to find messages for that field.
        /// </summary>
        private static void AddValidationMessage<TValue>(RenderTreeBuilder builder, int sequence, Expression<Func<TValue>> forExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<ValidationMessage<TValue>>(0);
            builder.AddAttribute(1, "For", forExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}
