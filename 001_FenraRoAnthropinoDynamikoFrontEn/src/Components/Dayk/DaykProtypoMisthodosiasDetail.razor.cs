/*
 * A Blazor form component for creating or editing one DaykErgazomenosProtypoMisthodosiasDto.
 * OnInitializedAsync first loads the selectable template pairs, then either builds a new Model
 * tied to DaykErgazomenosId or fetches the existing record by
 * DaykErgazomenosProtypoMisthodosiasId. BuildRenderTree draws nothing until Model is set, then
 * binds two date pickers and a filterable combo box directly to Model's properties. Saving calls
 * create or update depending on Model.Id, and the parent is notified only when the service reports
 * success. A separate view button hands the currently selected template id up to the parent.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public class DaykProtypoMisthodosiasDetail : ComponentBase
    {
        [Parameter]
        public int ErgazomenosId { get; set; }

        [Parameter]
        public int DaykErgazomenosId { get; set; }

        [Parameter]
        public int DaykErgazomenosProtypoMisthodosiasId { get; set; }

        [Parameter]
        public EventCallback OnDaykErgazomenosProtypoMisthodosiasSaved { get; set; }

        [Parameter]
        public EventCallback<int?> OnProtypoMisthodosiasChanged { get; set; }

        [Inject]
        private DaykHttpService DaykHttpService { get; set; }

        [Inject]
        private PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

        private DaykErgazomenosProtypoMisthodosiasDto Model { get; set; }

        private List<Pair<int, string>> ProtypaMisthodosiasPairs { get; set; }

        /// <summary>
        /// The pairs are awaited before Model is assigned, so by the time Model is non-null and the
        /// form renders, the combo box already has its data list.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            ProtypaMisthodosiasPairs = await PairsMisthodosiaHttpService.GetProtypaMistodosiasAsync();

            // An id parameter of 0 means a new record, so only the owning DaykErgazomenosId is
            // filled in and the rest of the DTO keeps its defaults.
            if (DaykErgazomenosProtypoMisthodosiasId == 0)
            {
                Model = new()
                {
                    DaykErgazomenosId = DaykErgazomenosId
                };
            }
            else
            {
                Model = await DaykHttpService.GetDaykErgazomenosProtypoMisthodosiasByIdAsync(DaykErgazomenosProtypoMisthodosiasId);
            }
            // This requests a render so the form appears now that Model is set.
            this.StateHasChanged();
        }

        /// <summary>
        /// A Model.Id of 0 picks create, and any other value picks update. When the service returns
        /// false, nothing else happens: the saved callback is skipped and the form stays as it is.
        /// </summary>
        private async Task OnSaveClicked()
        {
            bool result = false;
            if (Model.Id == 0)
            {
                result = await DaykHttpService.CreateDaykErgazomenosProtypoMisthodosiasAsync(Model);
            }
            else
            {
                result = await DaykHttpService.UpdateDaykErgazomenosProtypoMisthodosiasAsync(Model);
            }
            if (result)
            {
                await OnDaykErgazomenosProtypoMisthodosiasSaved.InvokeAsync();
            }
        }

        /// <summary>
        /// Sequence numbers are fixed literals tied to source position, which Blazor uses to diff
        /// renders. They must stay constant and increasing. The conditional button block uses its
        /// own numbers, 25 to 30, so adding or removing it leaves the later frames' numbers
        /// unchanged.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row form-group mb-2");

            // Start date
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "col-md-4");
            builder.AddMarkupContent(6, "<label class=\"mb-1\">Ημ. Απο</label>");
            // The start date is bound as a non-nullable DateTime, while the end date below uses
            // DateTime? so that it can be left empty.
            builder.OpenComponent<TelerikDatePicker<DateTime>>(7);
            builder.AddAttribute(8, "Class", "w-100");
            builder.AddAttribute(9, "Value", Model.ImerominiaApo);
            // ValueChanged writes the picked date straight into Model, and ValueExpression
            // identifies that same property for form validation.
            builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.ImerominiaApo = value));
            builder.AddAttribute(11, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.ImerominiaApo));
            builder.CloseComponent();
            builder.CloseElement();

            // End date
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-md-4");
            builder.AddMarkupContent(14, "<label class=\"mb-1\">Ημ. Έως</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(15);
            builder.AddAttribute(16, "Class", "w-100");
            builder.AddAttribute(17, "Value", Model.ImerominiaEos);
            builder.AddAttribute(18, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.ImerominiaEos = value));
            builder.AddAttribute(19, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.ImerominiaEos));
            builder.CloseComponent();
            builder.CloseElement();

            // Payroll template
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col-md-4");

            builder.OpenElement(22, "label");
            builder.AddAttribute(23, "class", "mb-1 d-flex align-items-center justify-content-between");
            builder.AddMarkupContent(24, "Πρότυπο Μισθοδοσίας");
            // The view button exists only while a template is selected. Clearing the combo box
            // sets the id to null, which removes the button on the next render.
            if (Model.ProtypoMisthodosiasId.HasValue)
            {
                builder.OpenElement(25, "div");
                builder.AddAttribute(26, "class", "d-flex align-items-baseline ml-1");
                builder.OpenElement(27, "button");
                builder.AddAttribute(28, "class", "btn btn-flat-primary btn-sm p-0 m-0");
                builder.AddAttribute(29, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () =>
                {
                    // This passes the currently selected template id to the parent. The value is
                    // read at click time, not when the button is rendered.
                    OnProtypoMisthodosiasChanged.InvokeAsync(Model.ProtypoMisthodosiasId);
                }));
                builder.AddMarkupContent(30, "<i class=\"fa-regular fa-eye fa-lg text-primary\"></i> Προβολή Προτύπου");
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // Each item is a Pair whose Key is stored as the selected value and whose Value is
            // shown as text. With the Contains operator, typed text matches anywhere in an item's
            // text.
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(31);
            builder.AddAttribute(32, "Class", "w-100");
            builder.AddAttribute(33, "Filterable", true);
            builder.AddAttribute(34, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(35, "Data", ProtypaMisthodosiasPairs);
            builder.AddAttribute(36, "ValueField", "Key");
            builder.AddAttribute(37, "TextField", "Value");
            builder.AddAttribute(38, "Placeholder", "Επιλογή Προτύπου Μισθοδοσίας");
            builder.AddAttribute(39, "Value", Model.ProtypoMisthodosiasId);
            builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => Model.ProtypoMisthodosiasId = value));
            builder.AddAttribute(41, "ValueExpression", (Expression<Func<int?>>)(() => Model.ProtypoMisthodosiasId));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();

            // Save
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "row");
            builder.OpenElement(44, "div");
            builder.AddAttribute(45, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center mt-4");
            builder.OpenComponent<EgButton>(46);
            // The button runs OnSaveClicked with the Model as currently edited. No extra
            // validation step happens before the service call.
            builder.AddAttribute(47, "OnClickButton", EventCallback.Factory.Create(this, OnSaveClicked));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // This closes the outer card-body div. Every OpenElement above must be matched by a
            // close in this same order, or the frames nest wrongly.
            builder.CloseElement();
        }
    }
}
