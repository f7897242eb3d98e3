/*
 * Renders an edit form for a single receipt line held in Model and hands the edited line back to
 * the parent through EggrafiChanged, or signals closing through CancelClick. OnInitialized fills
 * the charge-type dropdown list, copies the model's charge type into SelectedEidosXreosisID and
 * builds the EditContext; both must happen before the first render, since BuildRenderTree passes
 * that context to the EditForm. The render code is written by hand with RenderTreeBuilder. Every
 * input except the charge type writes straight into Model as the user types. The charge type lives
 * in its own field until OnSubmit has validated and copies it into Model.
 */
using FenraRo.Core.Models;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Extentions;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FluentValidation;
using FluentValidation.Results;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis
{
    /// <summary>
    /// Parameters come from the parent; Model must be non-null before initialization because
    /// OnInitialized reads it and wraps it in the EditContext.
    /// </summary>
    [Layout(typeof(MainLayout))]
    public class ApodeixhEsodonEggrafiDetail : ComponentBase
    {
        [Parameter]
        public ApodeixhEsodonEggrafiDto Model { get; set; }

        /// <summary>
        /// Lookup used by OnKaIdChanged to turn a selected id into its text; it can be supplied by
        /// the parent or replaced by the KaEsodonSelect child through its KaCollected callback.
        /// </summary>
        [Parameter]
        public ICollection<KaStorageModel> KaCollection { get; set; }

        [Parameter]
        public EventCallback<bool> CancelClick { get; set; }

        [Parameter]
        public EventCallback<ApodeixhEsodonEggrafiDto> EggrafiChanged { get; set; }

        /// <summary>
        /// Dropdown source built once from the enum, with each entry's Value holding the enum key
        /// that SelectedEidosXreosisID binds to.
        /// </summary>
        public List<ComboboxItemNewDto> EidosXreosisEnumToList { get; set; }
        /// <summary>
        /// Holds the dropdown's current choice as an int, separate from Model, so picking a charge
        /// type changes nothing in Model until a successful submit.
        /// </summary>
        public int SelectedEidosXreosisID { get; set; }

        /// <summary>
        /// Separate validator instance, used by OnSubmit only to obtain the list of failure
        /// messages to show.
        /// </summary>
        private ApodeixhEsodonEggrafiDtoValidator ModelValidator = new();
        /// <summary>
        /// Holds an HTML list of failure messages and is rendered as raw markup; OnSubmit resets it
        /// to null, which the render check treats as empty.
        /// </summary>
        public string ValidationErrors { get; set; } = "";

        protected override void OnInitialized()
        {
            EidosXreosisEnumToList = EnumsHelper.EnumToList<EidosXreosisApodeiksisEnum>()
                .Select(c => new ComboboxItemNewDto
                {
                    Value = c.Key,
                    DisplayText = c.Value,
                    Entity = nameof(EidosXreosisApodeiksisEnum)
                })
                .ToList();

            // Only a set charge type is copied; when it is null the selection keeps the int
            // default 0. Convert.ToInt32 on the enum yields its underlying number, so a member
            // with value 2 selects the dropdown entry whose Value is 2.
            if (Model.EidosXreosisID.HasValue)
            {
                SelectedEidosXreosisID = Convert.ToInt32(Model.EidosXreosisID);
            }

            // Created after Model is known and reused for every render; OnSubmit replaces it after
            // a successful save.
            EditContext = new EditContext(Model);
        }

        private EditContext EditContext;

        /// <summary>
        /// Called by KaEsodonSelect with the chosen id; it stores both the id and the matching text
        /// from KaCollection, so KaCollection must already hold an entry with that KaId.
        /// </summary>
        void OnKaIdChanged(long kaid)
        {
            Model.KAID = kaid;
            Model.KA = KaCollection.FirstOrDefault(x => x.KaId == kaid).Ka;

            StateHasChanged();
        }

        #region Layout

        /// <summary>
        /// Sequence numbers are fixed literals per source position so the renderer can match frames
        /// between renders; the ones inside the optional error block stay the same whether or not
        /// that block is emitted.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card m-0");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-body");

            builder.OpenComponent<EditForm>(4);
            builder.AddAttribute(5, "EditContext", EditContext);
            // The lambda ignores the context the EditForm passes in and returns BuildFormContent,
            // which reads this component's own EditContext and Model fields.
            builder.AddAttribute(6, "ChildContent", (RenderFragment<EditContext>)(context => BuildFormContent));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildFormContent(RenderTreeBuilder builder)
        {
            // Placed first inside the form so it sits within the EditForm's context alongside the
            // inputs.
            builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<ApodeixhEsodonEggrafiDtoValidator>>(7);
            builder.CloseComponent();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "row");

            // Είδος Χρέωσης
            builder.OpenElement(11, "div");
            builder.AddAttribute(12, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(13, "<label>Είδος Χρέωσης*</label>");
            builder.OpenComponent<TelerikDropDownList<ComboboxItemNewDto, int>>(14);
            builder.AddAttribute(15, "Class", "  w-100");
            builder.AddAttribute(16, "Data", EidosXreosisEnumToList);
            builder.AddAttribute(17, "TextField", "DisplayText");
            builder.AddAttribute(18, "ValueField", "Value");
            builder.AddAttribute(19, "Filterable", true);
            builder.AddAttribute(20, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(21, "ReadOnly", false);
            builder.AddAttribute(22, "Value", SelectedEidosXreosisID);
            // The callback writes only SelectedEidosXreosisID; the ValidationMessage below it
            // still watches Model.EidosXreosisID, which holds the initial value until OnSubmit
            // copies the selection across.
            builder.AddAttribute(23, "ValueChanged", EventCallback.Factory.Create<int>(this, value => SelectedEidosXreosisID = value));
            // The expression identifies the bound field to the Telerik input for the form's
            // validation state.
            builder.AddAttribute(24, "ValueExpression", (Expression<Func<int>>)(() => SelectedEidosXreosisID));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<EidosXreosisApodeiksisEnum?>>(26);
            builder.AddAttribute(27, "For", (Expression<Func<EidosXreosisApodeiksisEnum?>>)(() => Model.EidosXreosisID));
            builder.CloseComponent();
            builder.CloseElement();

            // Α/Α
            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(31, "<label>Α/Α*</label>");
            builder.OpenComponent<TelerikTextBox>(32);
            builder.AddAttribute(33, "Name", "ArithmosXreosis");
            builder.AddAttribute(34, "Class", " ");
            builder.AddAttribute(35, "Value", Model.ArithmosXreosis);
            builder.AddAttribute(36, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.ArithmosXreosis = value));
            builder.AddAttribute(37, "ValueExpression", (Expression<Func<string>>)(() => Model.ArithmosXreosis));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<string>>(39);
            builder.AddAttribute(40, "For", (Expression<Func<string>>)(() => Model.ArithmosXreosis));
            builder.CloseComponent();
            builder.CloseElement();

            // Κ.Α.
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "form-group col-12 col-md-6");
            builder.AddMarkupContent(44, "<label>Κ.Α.*</label>");
            builder.OpenComponent<KaEsodonSelect>(45);
            // The current KAID is pushed into the child, and selections come back through
            // OnKaIdChanged, which also fills Model.KA.
            builder.AddAttribute(46, "Id", Model.KAID);
            builder.AddAttribute(47, "IdChanged", EventCallback.Factory.Create<long>(this, OnKaIdChanged));
            builder.AddAttribute(48, "KaCollected", EventCallback.Factory.Create<ICollection<KaStorageModel>>(this, ka => KaCollection = ka));
            builder.AddAttribute(49, "Position", "");
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<long>>(51);
            builder.AddAttribute(52, "For", (Expression<Func<long>>)(() => Model.KAID));
            builder.CloseComponent();
            builder.CloseElement();

            // Περιγραφή
            builder.OpenElement(54, "div");
            builder.AddAttribute(55, "class", "form-group col-12 col-md-6");
            builder.AddMarkupContent(56, "<label>Περιγραφή*</label>");
            builder.OpenComponent<TelerikTextArea>(57);
            builder.AddAttribute(58, "Name", "Perigrafi");
            builder.AddAttribute(59, "AutoSize", true);
            builder.AddAttribute(60, "Class", " ");
            builder.AddAttribute(61, "Width", "100%");
            builder.AddAttribute(62, "Value", Model.Perigrafi);
            builder.AddAttribute(63, "ValueChanged", EventCallback.Factory.Create<string>(this, value => Model.Perigrafi = value));
            builder.AddAttribute(64, "ValueExpression", (Expression<Func<string>>)(() => Model.Perigrafi));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<string>>(66);
            builder.AddAttribute(67, "For", (Expression<Func<string>>)(() => Model.Perigrafi));
            builder.CloseComponent();
            builder.CloseElement();

            // Ποσό
            builder.OpenElement(69, "div");
            builder.AddAttribute(70, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(71, "<label>Ποσό*</label>");
            // Min 0 and two decimals restrict input, and format "C" shows the value as currency in
            // the current culture.
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(72);
            builder.AddAttribute(73, "Arrows", false);
            builder.AddAttribute(74, "Min", 0m);
            builder.AddAttribute(75, "Decimals", 2);
            builder.AddAttribute(76, "Format", "C");
            builder.AddAttribute(77, "Class", "  w-100");
            builder.AddAttribute(78, "Value", Model.Poso);
            builder.AddAttribute(79, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.Poso = value));
            builder.AddAttribute(80, "ValueExpression", (Expression<Func<decimal>>)(() => Model.Poso));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<decimal>>(82);
            builder.AddAttribute(83, "For", (Expression<Func<decimal>>)(() => Model.Poso));
            builder.CloseComponent();
            builder.CloseElement();

            // % Φ.Π.Α.
            builder.OpenElement(85, "div");
            builder.AddAttribute(86, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(87, "<label>% Φ.Π.Α*</label>");
            // Unlike the three money fields, the VAT percentage has no lower bound and no currency
            // format.
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(88);
            builder.AddAttribute(89, "Arrows", false);
            builder.AddAttribute(90, "Decimals", 2);
            builder.AddAttribute(91, "Class", "  w-100");
            // Amount, VAT amount and total are three independent inputs; nothing in this component
            // derives one from the others.
            builder.AddAttribute(92, "Value", Model.PosostoFPA);
            builder.AddAttribute(93, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.PosostoFPA = value));
            builder.AddAttribute(94, "ValueExpression", (Expression<Func<decimal>>)(() => Model.PosostoFPA));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<decimal>>(96);
            builder.AddAttribute(97, "For", (Expression<Func<decimal>>)(() => Model.PosostoFPA));
            builder.CloseComponent();
            builder.CloseElement();

            // Ποσό Φ.Π.Α.
            builder.OpenElement(99, "div");
            builder.AddAttribute(100, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(101, "<label>Ποσό Φ.Π.Α.*</label>");
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(102);
            builder.AddAttribute(103, "Arrows", false);
            builder.AddAttribute(104, "Min", 0m);
            builder.AddAttribute(105, "Decimals", 2);
            builder.AddAttribute(106, "Format", "C");
            builder.AddAttribute(107, "Class", "  w-100");
            builder.AddAttribute(108, "Value", Model.PosoFPA);
            builder.AddAttribute(109, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.PosoFPA = value));
            builder.AddAttribute(110, "ValueExpression", (Expression<Func<decimal>>)(() => Model.PosoFPA));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<decimal>>(112);
            builder.AddAttribute(113, "For", (Expression<Func<decimal>>)(() => Model.PosoFPA));
            builder.CloseComponent();
            builder.CloseElement();

            // Σύνολο
            builder.OpenElement(115, "div");
            builder.AddAttribute(116, "class", "form-group col-12 col-md-3");
            builder.AddMarkupContent(117, "<label>Σύνολο*</label>");
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(118);
            builder.AddAttribute(119, "Arrows", false);
            builder.AddAttribute(120, "Min", 0m);
            builder.AddAttribute(121, "Decimals", 2);
            builder.AddAttribute(122, "Format", "C");
            builder.AddAttribute(123, "Class", "  w-100");
            builder.AddAttribute(124, "Value", Model.SinolikoPoso);
            builder.AddAttribute(125, "ValueChanged", EventCallback.Factory.Create<decimal>(this, value => Model.SinolikoPoso = value));
            builder.AddAttribute(126, "ValueExpression", (Expression<Func<decimal>>)(() => Model.SinolikoPoso));
            builder.CloseComponent();
            builder.OpenComponent<ValidationMessage<decimal>>(128);
            builder.AddAttribute(129, "For", (Expression<Func<decimal>>)(() => Model.SinolikoPoso));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            // The error block is emitted only after a failed submit has filled ValidationErrors.
            if (!string.IsNullOrWhiteSpace(ValidationErrors))
            {
                builder.OpenElement(130, "div");
                builder.AddAttribute(131, "class", "form-msgs mt-2");
                // The string is cast to MarkupString so the list tags built by OnSubmit render as
                // HTML rather than as text.
                builder.AddContent(132, (MarkupString)ValidationErrors);
                builder.CloseElement();
            }

            builder.OpenElement(133, "div");
            builder.AddAttribute(134, "class", "d-flex flex-wrap align-items-center mt-2 p-0");

            builder.OpenElement(135, "button");
            builder.AddAttribute(136, "class", "btn btn-primary mb-0 mr-1");
            // Both buttons are type "button", so clicking them never submits the EditForm; saving
            // goes only through OnSubmit.
            builder.AddAttribute(137, "type", "button");
            builder.AddAttribute(138, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
            builder.AddMarkupContent(139, "<i class=\"fa-solid fa-floppy-disk fa-fw\"></i> Αποθήκευση");
            builder.CloseElement();

            builder.OpenElement(141, "button");
            builder.AddAttribute(142, "class", "btn btn-warning mb-0");
            builder.AddAttribute(143, "type", "button");
            // InvokeAsync with no argument passes the default bool, false, to the parent.
            builder.AddAttribute(144, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CancelClick.InvokeAsync()));
            builder.AddMarkupContent(145, "<i class=\"fa-solid fa-xmark fa-fw\"></i> Κλείσιμο");
            builder.CloseElement();

            builder.CloseElement();
        }

        #endregion

        #region Actions

        public async Task OnSubmit()
        {
            // Cleared first so an earlier error list disappears as soon as a new attempt starts.
            ValidationErrors = null;
            // Validating the EditContext runs the validators attached to the form so the per-field
            // messages appear; the call is repeated in the check below to get its result.
            EditContext.Validate();

            // The direct FluentValidation run supplies the failure messages used to build the
            // summary list.
            var validationResults = await ModelValidator.ValidateAsync(Model);

            // Both checks must pass before anything leaves this component; only then is the chosen
            // charge type cast back to the enum and stored in Model.
            if (validationResults.IsValid && EditContext.Validate())
            {
                Model.EidosXreosisID = (EidosXreosisApodeiksisEnum)SelectedEidosXreosisID;
                // The parent receives the same Model instance that this form edits.
                await EggrafiChanged.InvokeAsync(Model);
                // A fresh EditContext drops the field states and messages of the saved edit, so
                // later edits start clean.
                EditContext = new EditContext(Model);
            }
            else
            {
                // Two failures with messages A and B produce "<ul><li>A</li><li>B</li></ul>"; if
                // only the EditContext check failed, the list has no items.
                ValidationErrors = "<ul>";
                foreach (ValidationFailure validationErrorDto in validationResults.Errors)
                {
                    ValidationErrors += "<li>" + validationErrorDto.ErrorMessage + "</li>";
                }
                ValidationErrors += "</ul>";
            }
        }

        #endregion
    }
}
