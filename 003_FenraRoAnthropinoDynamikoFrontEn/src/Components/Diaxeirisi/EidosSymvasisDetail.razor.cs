/*
 * Shows an editing page for one contract type, reached by its integer id, where a zero or negative
 * id starts a new record. On first load it fetches the work-relation choices as key/text pairs,
 * and then either the existing record or a blank one. The render tree binds the inputs, the combo
 * box and the switches straight to `Model`. Save creates or updates the record depending on
 * whether `Model.Id` is still 0. After a save or a delete, the two cached contract-type lists held
 * by `PairsHttpService` are cleared. Delete runs only after the confirmation dialog is accepted,
 * and it ends by going back to the list page.
 */
#pragma warning disable 1591

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;
    using System.Linq.Expressions;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components;
    using Microsoft.AspNetCore.Components.Forms;
    using Microsoft.AspNetCore.Components.Rendering;
    using Microsoft.AspNetCore.Components.Routing;
    using Microsoft.AspNetCore.Components.Web;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using System.Net.Http;
    using System.Threading.Tasks;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
    using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
    using FenraRo.AnthropinoDynamiko.Utilities;
    using Telerik.Blazor;
    using Telerik.Blazor.Components;

    [Authorize]
	[Route("/Diaxeirisi/EidosSymvasis/{EidosSymvasisId:int}/")]
    [Authorize]
	[Layout(typeof(LayoutChooser))]
	public class EidosSymvasisDetail : ComponentBase
	{
		[Parameter]
		public int EidosSymvasisId { get; set; }
		
        [Inject]
        private EidosSymvasisHttpService EidosSymvasisHttpService { get; set; }
        [Inject]
        private PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject]
        private NavigationManager NavigationManager { get; set; }

		/// <summary>
		/// Stays null until `OnInitializedAsync` finishes; while it is null, the render tree skips
		/// the form body.
		/// </summary>
		public EidosSymvasisDto Model { get; set; }
 
		public bool IsLoading { get; set; }
        public List<Pair<int, string>> ScheseisErgasias { get; set; }
        public bool IsDeleteDialogOpen { get; set; }

        /// <summary>
        /// Adapts the enum-typed `Model.SchesiErgasias` to the nullable int key used by the combo
        /// box pairs. Clearing the combo sends null, which the setter ignores, so the model keeps
        /// its last value.
        /// </summary>
        public int? SchesiErgasiasId
        {
            get => (int?)Model?.SchesiErgasias; 
            
            set { if (Model == null) return; if (value != null) Model.SchesiErgasias = (SchesiErgasias)value; }
        }

        /// <summary>
        /// The enum pairs are awaited before the record so that both the combo data and `Model` are
        /// set by the time `IsLoading` goes false. The route constraint only checks for an integer,
        /// so an id of 0 or below builds an empty DTO and makes no server call.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;

            ScheseisErgasias = await PairsHttpService.GetEnumPairs("SchesiErgasias");

            Model = EidosSymvasisId <= 0 ? new() : await EidosSymvasisHttpService.GetById(EidosSymvasisId);
            IsLoading = false;
        }

        protected async Task OnSaveClicked()
        {
            IsLoading = true;
            // `Model` is replaced with the DTO the service returns. For a new record this is what
            // carries the assigned id back, so a second save calls `Update` rather than creating
            // another record.
            Model = Model.Id == default ? await EidosSymvasisHttpService.Create(Model) : await EidosSymvasisHttpService.Update(Model);

            // Both cached lists are cleared so that other screens fetch the changed contract types
            // again instead of showing stale entries.
            PairsHttpService.ClearCachedEidiSymvasis();
            PairsHttpService.ClearCachedEidiSymvasisBase();

            IsLoading = false;
        }

        protected async Task OnDeleteClicked()
        {
            IsLoading = true;
            
			// The caches are cleared only after the awaited delete returns. The page then
			// navigates away, since there is no longer a record left to edit.
			await EidosSymvasisHttpService.Delete(Model.Id);
			
			PairsHttpService.ClearCachedEidiSymvasis();
            PairsHttpService.ClearCachedEidiSymvasisBase();
			
			IsLoading = false;

            NavigationManager.NavigateTo("/Diaxeirisi/EidosSymvasis", false);
        }

        /// <summary>
        /// Sequence numbers are fixed literals, as Blazor needs for diffing between renders. The
        /// form and switches use 21–31 for the regions they open.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-header gradient-header d-flex py-1");
            builder.OpenElement(4, "a");
            builder.AddAttribute(5, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
            builder.AddAttribute(6, "href", "/Diaxeirisi/EidosSymvasis");
            builder.AddMarkupContent(7, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
            builder.CloseElement();
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-title mr-auto my-auto");
            builder.OpenElement(10, "h4");
            builder.AddAttribute(11, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(12, "<i class=\"fas fa-file-signature mr-1\"></i> ");
            // The last argument is true only for an unsaved record. While `Model` is still null,
            // `Model?.Id == 0` compares null with 0 and gives false.
            builder.AddContent(13, UIUtils.PageHeaderTitle("Είδους Σύμβασης", Model?.Perigrafi, Model?.Id == 0));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenComponent<EgLoader>(14);
            builder.AddAttribute(15, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "card-body");
            // Only the form body depends on `Model`; the header, loader and footer buttons render
            // even while it is null.
            if (Model != null)
            {
                builder.AddMarkupContent(18, "<h6 class=\"taldevel-underlined-panel-header mt-1\"><span>Βασικά Στοιχεία</span></h6>");
                builder.OpenElement(19, "div");
                builder.AddAttribute(20, "class", "row");

                AddFormGroup(builder, 21, "col-md-4", "Περιγράφη", b =>
                {
                    b.OpenElement(0, "input");
                    b.AddAttribute(1, "class", "form-control");
                    b.AddAttribute(2, "type", "text");
                    // `FormatValue`, `CreateBinder` and `SetUpdatesAttributeName("value")`
                    // together do what `@bind` does. The input's value is updated on `change`, and
                    // the renderer knows the browser may already hold the new `value`.
                    b.AddAttribute(3, "value", BindConverter.FormatValue(Model.Perigrafi));
                    b.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
                    b.SetUpdatesAttributeName("value");
                    b.CloseElement();
                });

                AddFormGroup(builder, 22, "col-md-4", "Σχέση Εργασίας", b =>
                {
                    // The component works with the `Pair` items but binds the nullable int key.
                    // `TextField` "Value" is the shown text and `ValueField` "Key" is the bound
                    // value, for example a pair (2, text) selects `SchesiErgasias` 2.
                    b.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(0);
                    b.AddAttribute(1, "Class", "w-100");
                    b.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
                    b.AddAttribute(3, "Data", ScheseisErgasias);
                    b.AddAttribute(4, "TextField", "Value");
                    b.AddAttribute(5, "ValueField", "Key");
                    b.AddAttribute(6, "Placeholder", "Επιλογή...");
                    b.AddAttribute(7, "AllowCustom", false);
                    b.AddAttribute(8, "Filterable", true);
                    b.AddAttribute(9, "Value", SchesiErgasiasId);
                    b.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SchesiErgasiasId = value));
                    // The expression names the bound property, as `@bind-Value` would supply it to
                    // the component.
                    b.AddAttribute(11, "ValueExpression", (Expression<Func<int?>>)(() => SchesiErgasiasId));
                    b.CloseComponent();
                });

                AddFormGroup(builder, 23, "col-md-4", "Ημέρες Εργασίας", b =>
                {
                    b.OpenElement(0, "input");
                    b.AddAttribute(1, "class", "form-control");
                    b.AddAttribute(2, "type", "number");
                    // Invariant culture keeps the number format independent of the user's locale,
                    // so the text written into the number input is the same one parsed back on
                    // change.
                    b.AddAttribute(3, "value", BindConverter.FormatValue(Model.ImeresErgasias, CultureInfo.InvariantCulture));
                    b.AddAttribute(4, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => Model.ImeresErgasias = value, Model.ImeresErgasias, CultureInfo.InvariantCulture));
                    b.SetUpdatesAttributeName("value");
                    b.CloseElement();
                });

                AddFormGroup(builder, 24, "col-md-12", "Περιγραφή στο Εργάνη", b =>
                {
                    b.OpenElement(0, "textarea");
                    b.AddAttribute(1, "class", "form-control w-100");
                    b.AddAttribute(2, "value", BindConverter.FormatValue(Model.PerigrafiStoErgani));
                    b.AddAttribute(3, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.PerigrafiStoErgani = value, Model.PerigrafiStoErgani));
                    b.SetUpdatesAttributeName("value");
                    b.CloseElement();
                });

                builder.CloseElement();

                builder.AddMarkupContent(25, "<h6 class=\"taldevel-underlined-panel-header mt-1\"><span>Υποχρεωτικά Πεδία Στοιχείων Σύμβασης</span></h6>");
                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "row");

                // Each switch passes the current value, a setter and an expression pointing at the
                // same `Model` property, so a toggle writes straight into the DTO that is sent on
                // save.
                AddSwitch(builder, 28, "Είναι υποχρεωτική η Κατηγορία Εκπαίδευσης", Model.IsKatigoriaEkpaidefsisRequired,
                    value => Model.IsKatigoriaEkpaidefsisRequired = value, () => Model.IsKatigoriaEkpaidefsisRequired);
                AddSwitch(builder, 29, "Είναι υποχρεωτικός ο Αρχικός Πίνακας Κλιμακίων", Model.IsArchikosPinakasKlimakionRequired,
                    value => Model.IsArchikosPinakasKlimakionRequired = value, () => Model.IsArchikosPinakasKlimakionRequired);
                AddSwitch(builder, 30, "Είναι υποχρεωτικός ο Κλάδος/Ειδικότητα", Model.IsKladosEidikotitaRequired,
                    value => Model.IsKladosEidikotitaRequired = value, () => Model.IsKladosEidikotitaRequired);
                AddSwitch(builder, 31, "Αφορά Κλαδολόγιο 2023", Model.AforaKladologio2023,
                    value => Model.AforaKladologio2023 = value, () => Model.AforaKladologio2023);

                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(32, "div");
            builder.AddAttribute(33, "class", "card-footer d-flex flex-wrap align-items-center justify-content-center mt-2");

            builder.OpenElement(34, "button");
            builder.AddAttribute(35, "class", "btn btn-primary mb-0 mr-1 px-3");
            builder.AddAttribute(36, "type", "button");
            // Save does not navigate, so the user stays on the page with the refreshed `Model`.
            builder.AddAttribute(37, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(38, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();

            builder.OpenElement(39, "button");
            builder.AddAttribute(40, "class", "btn btn-danger mb-0 px-3");
            builder.AddAttribute(41, "type", "button");
            // The delete button only opens the dialog; nothing is deleted until `OnConfirm` fires.
            builder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsDeleteDialogOpen = true));
            builder.AddMarkupContent(43, "<i class=\"fas fa-trash\"></i> ΔΙΑΓΡΑΦΗ");
            builder.CloseElement();

            builder.CloseElement();

            builder.CloseElement();

            builder.OpenComponent<ConfirmationDialog>(44);
            // The dialog flag is reset before the delete is awaited, so the dialog closes even
            // though the page navigates away afterwards.
            builder.AddAttribute(45, "OnConfirm", EventCallback.Factory.Create(this, async () => { IsDeleteDialogOpen = false; await OnDeleteClicked(); }));
            builder.AddAttribute(46, "Visible", IsDeleteDialogOpen);
            // Cancelling only hides the dialog and leaves `Model` untouched.
            builder.AddAttribute(47, "OnCancel", EventCallback.Factory.Create(this, () => IsDeleteDialogOpen = false));
            builder.AddAttribute(48, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε το είδος σύμβασης;");
            builder.AddAttribute(49, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        /// <summary>
        /// `OpenRegion` gives each group its own sequence-number space, so the inner numbers
        /// starting at 0 do not clash between groups or with the caller's numbers. The caller's
        /// content fragment becomes a nested frame at sequence 4, so its own numbering also starts
        /// at 0.
        /// </summary>
        private void AddFormGroup(RenderTreeBuilder builder, int sequence, string columnClass, string label, RenderFragment content)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group " + columnClass);
            builder.OpenElement(2, "label");
            builder.AddContent(3, label);
            builder.CloseElement();
            builder.AddContent(4, content);
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// `value` is the value at render time, while `setter` writes changes back. Each call takes
        /// one of the caller's sequence numbers and wraps the switch in a three-column group laid
        /// out as a vertical flex column.
        /// </summary>
        private void AddSwitch(RenderTreeBuilder builder, int sequence, string label, bool value, Action<bool> setter, Expression<Func<bool>> valueExpression)
        {
            AddFormGroup(builder, sequence, "col-md-3 d-flex flex-column", label, b =>
            {
                b.OpenComponent<TelerikSwitch<bool>>(0);
                b.AddAttribute(1, "Value", value);
                b.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<bool>(this, setter));
                b.AddAttribute(3, "ValueExpression", valueExpression);
                b.CloseComponent();
            });
        }
	}
}
#pragma warning restore 1591
