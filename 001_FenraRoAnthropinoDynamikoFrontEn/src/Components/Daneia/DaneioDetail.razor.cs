/*
 * Shows and edits a single loan record for an employee, and saves it through DaneioHttpService.
 * OnInitializedAsync either builds a blank DaneioDetailDto for the given employee or loads an
 * existing one. BuildRenderTree draws a loader until Model is set, then draws a form whose inputs
 * write straight into Model. The save button runs OnSaveClicked, which creates or updates
 * depending on Model.Id and replaces Model with the server's copy.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using RenderTreeBuilder = Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Daneia
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public class DaneioDetail : ComponentBase
    {
        /// <summary>
        /// Route or caller parameter; a value of 0 tells OnInitializedAsync to start a new record
        /// instead of loading one.
        /// </summary>
        [Parameter] public int DaneioId { get; set; }

        /// <summary>
        /// Only used when DaneioId is 0, to link the new blank record to its employee.
        /// </summary>
        [Parameter] public int ErgazomenosId { get; set; }

        [Inject] public DaneioHttpService DaneioHttpService { get; set; }
        /// <summary>
        /// Stays null until OnInitializedAsync finishes, and BuildRenderTree treats null as "still
        /// loading".
        /// </summary>
        public DaneioDetailDto Model { get; set; }
        /// <summary>
        /// Options for the status combo box, with the enum's int values as keys and their
        /// descriptions as display text.
        /// </summary>
        public List<Utilities.Pair<int, string>> KatastaseisDaneiou { get; set; }

        /// <summary>
        /// The status list is filled before any await, so it is ready by the first render that
        /// shows the form.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            KatastaseisDaneiou = EnumHelper.GetDescriptionsList<KatastasiDaneiou>();
            if (DaneioId == 0)
            {
                // A new record keeps Id 0. OnSaveClicked uses that to call Create rather than
                // Update.
                Model = new DaneioDetailDto() { ErgazomenosId = ErgazomenosId };
            }
            else
            {
                Model = await DaneioHttpService.GetById(DaneioId);
            }

            // Requests a fresh render now that Model has been replaced.
            StateHasChanged();
        }

        /// <summary>
        /// Branches on Model.Id, not on DaneioId. After the first Create returns a record with its
        /// new Id, the next save from the same page goes to Update.
        /// </summary>
        public async Task OnSaveClicked()
        {
            DaneioDetailDto result = null;

            if (Model.Id == 0)
            {
                result = await DaneioHttpService.Create(Model);
            }
            else
            {
                result = await DaneioHttpService.Update(Model);
            }

            // If the service returns null, the current Model and the user's unsaved edits stay on
            // screen.
            if (result != null)
            {
                Model = result;
            }

            StateHasChanged();
        }

        /// <summary>
        /// Hand-written render tree. The integer passed to each builder call is a sequence number
        /// tied to that position in the code, and the diffing relies on it. New elements need
        /// numbers that are not already used, and existing numbers should not be reordered.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The title is skipped while loading. For a new record it shows Id 0 until the first
            // save.
            if (Model != null)
            {
                builder.OpenComponent<PageTitle>(0);
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.AddMarkupContent(2, "Δάνειο ");
                    titleBuilder.AddContent(3, Model.Id);
                }));
                builder.CloseComponent();
            }

            builder.OpenComponent<EgLoader>(4);
            // The loader is always emitted, so its state switches off once Model is set.
            builder.AddAttribute(5, "IsLoading", Model == null);
            builder.CloseComponent();
            builder.AddMarkupContent(6, "\r\n\r\n");
            // While loading, only the loader is rendered. Every read of Model below can assume it
            // is not null.
            if (Model == null)
            {
                return;
            }

            builder.OpenElement(7, "section");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-md-6");
            builder.AddMarkupContent(14, "<label class=\"mb-1\">Κατάσταση</label>\r\n                ");
            // The combo box works on ints because the option keys are int. The enum is cast to int
            // for Value and back again in ValueChanged.
            builder.OpenComponent<TelerikComboBox<Utilities.Pair<int, string>, int>>(15);
            builder.AddAttribute(16, "Class", "w-100");
            builder.AddAttribute(17, "Filterable", true);
            builder.AddAttribute(18, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(19, "Data", KatastaseisDaneiou);
            builder.AddAttribute(20, "ValueField", "Key");
            builder.AddAttribute(21, "TextField", "Value");
            builder.AddAttribute(22, "Placeholder", "Επιλογή...");
            // Rejects typed text that matches no option, so every value written back is one of the
            // listed keys.
            builder.AddAttribute(23, "AllowCustom", false);
            builder.AddAttribute(24, "Value", (int)Model.KatastasiDaneiou);
            builder.AddAttribute(25, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.KatastasiDaneiou = (KatastasiDaneiou)value));
            // Gives the component an expression for the bound field, as Blazor input components
            // expect alongside Value and ValueChanged.
            builder.AddAttribute(26, "ValueExpression", (System.Linq.Expressions.Expression<Func<int>>)(() => (int)Model.KatastasiDaneiou));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(27, "\r\n            ");

            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "col-md-6");
            builder.AddMarkupContent(30, "<label class=\"mb-1\">Αριθμός Δανείου</label>\r\n                ");
            builder.OpenElement(31, "input");
            builder.AddAttribute(32, "class", "form-control w-100");
            builder.AddAttribute(33, "type", "text");
            builder.AddAttribute(34, "value", BindConverter.FormatValue(Model.ArithmosDaneiou));
            // The binder writes Model.ArithmosDaneiou on the change event, when the field is
            // committed, not on every keystroke.
            builder.AddAttribute(35, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => Model.ArithmosDaneiou = value, Model.ArithmosDaneiou));
            // Marks the change event as updating the value attribute, so the renderer keeps the
            // DOM value and the model in step.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.AddMarkupContent(36, "\r\n        ");

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "row");

            builder.OpenElement(39, "div");
            builder.AddAttribute(40, "class", "col-md");
            builder.AddMarkupContent(41, "<label class=\"mb-1\">Σύνολο Δόσεων</label>\r\n                ");
            builder.OpenElement(42, "input");
            builder.AddAttribute(43, "class", "form-control w-100");
            builder.AddAttribute(44, "type", "text");
            builder.AddAttribute(45, "value", BindConverter.FormatValue(Model.SinoloDoseon));
            // The binder parses the typed text into an int before it is assigned to SinoloDoseon,
            // even though the input type is text.
            builder.AddAttribute(46, "onchange", EventCallback.Factory.CreateBinder<int>(this, value => Model.SinoloDoseon = value, Model.SinoloDoseon));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(47, "\r\n            ");

            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "col-md");
            builder.AddMarkupContent(50, "<label class=\"mb-1\">Αρχική Δόση</label>\r\n                ");
            builder.OpenElement(51, "input");
            builder.AddAttribute(52, "class", "form-control w-100");
            builder.AddAttribute(53, "type", "text");
            builder.AddAttribute(54, "value", BindConverter.FormatValue(Model.ArxikiDosi));
            // Same pattern for decimal values: the text is parsed into a decimal before it is
            // assigned.
            builder.AddAttribute(55, "onchange", EventCallback.Factory.CreateBinder<decimal>(this, value => Model.ArxikiDosi = value, Model.ArxikiDosi));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(56, "\r\n            ");

            builder.OpenElement(57, "div");
            builder.AddAttribute(58, "class", "col-md");
            builder.AddMarkupContent(59, "<label class=\"mb-1\">Ποσό Δόσης</label>\r\n                ");
            builder.OpenElement(60, "input");
            builder.AddAttribute(61, "class", "form-control w-100");
            builder.AddAttribute(62, "type", "text");
            builder.AddAttribute(63, "value", BindConverter.FormatValue(Model.PosoDosis));
            builder.AddAttribute(64, "onchange", EventCallback.Factory.CreateBinder<decimal>(this, value => Model.PosoDosis = value, Model.PosoDosis));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(65, "\r\n            ");

            builder.OpenElement(66, "div");
            builder.AddAttribute(67, "class", "col-md");
            // The span class inside this markup is what the tooltip's TargetSelector matches.
            // Renaming one without the other leaves the tooltip with no target.
            builder.AddMarkupContent(68, "<label class=\"d-flex align-items-center\">\r\n                        Αποπληρωμένο Ποσό\r\n                        <span class=\"ml-1 apopliromeno-poso-metafora\"><i class=\"fa-regular fa-circle-question\"></i></span></label>\r\n                    ");
            // The tooltip text says this carried-over paid amount is subtracted from the loan
            // total during calculation. The form itself does no such subtraction.
            builder.OpenComponent<TelerikTooltip>(69);
            builder.AddAttribute(70, "TargetSelector", "span.apopliromeno-poso-metafora");
            builder.AddAttribute(71, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
            {
                tooltipBuilder.AddMarkupContent(72, "<p>Προσοχή! Αφορά το ποσό του Δανείου το οποίο έχει ήδη πληρωθεί στο παρελθόν πριν την χρήση της εφαρμογής και αφαιρείται απο το Σύνολο του Δανείου κατά τον Υπολογισμό</p>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(73, "\r\n                ");
            builder.OpenElement(74, "input");
            builder.AddAttribute(75, "class", "form-control w-100");
            builder.AddAttribute(76, "type", "text");
            builder.AddAttribute(77, "value", BindConverter.FormatValue(Model.ApopliromenoPosoApoMetafora));
            builder.AddAttribute(78, "onchange", EventCallback.Factory.CreateBinder<decimal>(this, value => Model.ApopliromenoPosoApoMetafora = value, Model.ApopliromenoPosoApoMetafora));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(79, "\r\n            ");

            builder.OpenElement(80, "div");
            builder.AddAttribute(81, "class", "col-md");
            builder.AddMarkupContent(82, "<label class=\"mb-1\">Σύνολο Δανείου</label>\r\n                ");
            builder.OpenElement(83, "input");
            builder.AddAttribute(84, "class", "form-control w-100");
            builder.AddAttribute(85, "type", "text");
            builder.AddAttribute(86, "value", BindConverter.FormatValue(Model.SinoloDaneiou));
            // The loan total is entered by hand here. It is not computed from the installment
            // fields.
            builder.AddAttribute(87, "onchange", EventCallback.Factory.CreateBinder<decimal>(this, value => Model.SinoloDaneiou = value, Model.SinoloDaneiou));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(88, "\r\n            ");

            builder.OpenElement(89, "div");
            builder.AddAttribute(90, "class", "col-md-12");
            builder.AddMarkupContent(91, "<label class=\"mb-1\">Σχόλια</label>\r\n                ");
            builder.OpenElement(92, "textarea");
            builder.AddAttribute(93, "class", "form-control w-100");
            builder.AddAttribute(94, "value", BindConverter.FormatValue(Model.Scholia));
            builder.AddAttribute(95, "onchange", EventCallback.Factory.CreateBinder<string>(this, value => Model.Scholia = value, Model.Scholia));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            // The comments field and the save button share the second row and take its full width.
            builder.AddMarkupContent(96, "\r\n\t\t\t");

            builder.OpenElement(97, "div");
            builder.AddAttribute(98, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center mt-4");
            builder.OpenComponent<EgButton>(99);
            // Clicking the button runs OnSaveClicked, which sends whatever is in Model at that
            // moment.
            builder.AddAttribute(100, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
            builder.CloseComponent();
            builder.CloseElement();

            // Closes the second row, then the card-body div, then the section, in that order.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
