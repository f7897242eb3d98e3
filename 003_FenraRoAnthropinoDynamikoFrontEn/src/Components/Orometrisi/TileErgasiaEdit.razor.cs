/*
 * Edits one TileErgasiaDto in a card: two Telerik date-time pickers bound to Model.Apo and the
 * nullable Model.Eos, a textarea bound to Model.Sxolia, and save and delete buttons. Save sends
 * the model to OrometrisiHttpService, creating it when Id is 0 and updating it otherwise, then
 * replaces Model with the returned object and invokes OnCompleted. Deleting takes two steps: the
 * delete button only records Model.Id in IdToDelete, which makes the ConfirmationDialog visible.
 * Confirming calls the service's delete and OnCompleted, while cancelling clears IdToDelete and
 * hides the dialog.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class TileErgasiaEdit : ComponentBase
    {
        [Parameter] public TileErgasiaDto Model { get; set; }
        [Parameter] public EventCallback OnCompleted { get; set; }
        [Inject] OrometrisiHttpService _orometrisiHttpService { get; set; }
        [Inject] IToaster _toaster { get; set; }

        /// <summary>
        /// Passed to the EgLoader at the top of the card body. It is set true before the service
        /// call and false after the call returns.
        /// </summary>
        public bool IsLoading { get; set; }
        /// <summary>
        /// Holds a value only between a press of the delete button and a confirm or cancel, and its
        /// HasValue is the dialog's Visible flag.
        /// </summary>
        public int? IdToDelete { get; set; }

        private async Task OnSaveClicked()
        {
            IsLoading = true;
            // An Id of 0 marks a model that is not yet stored, so it goes to Create. Any other Id
            // goes to Update.
            if (Model.Id == 0)
            {
                // The form now shows what the service returned, for example a newly assigned Id,
                // so a second save of the same form takes the update path.
                Model = await _orometrisiHttpService.CreateTileErgasia(Model);
            }
            else
            {
                Model = await _orometrisiHttpService.UpdateTileErgasia(Model);
            }
            IsLoading = false;
            // Invoked after the loader is turned off, so the parent can react, for example by
            // refreshing or closing the editor.
            await OnCompleted.InvokeAsync();
        }

        /// <summary>
        /// No request is sent here. Recording the Id only opens the confirmation dialog on the next
        /// render.
        /// </summary>
        private void OnDeleteClicked()
        {
            IdToDelete = Model.Id;
        }

        private async Task OnDelete()
        {
            // Guard for a confirmation that arrives with no Id recorded: a warning toast is shown
            // and nothing is sent.
            if (IdToDelete == null)
            {
                _toaster.Warning("Δεν έχει επιλεγέι κάτι για διαγραφή");
                return;
            }

            await _orometrisiHttpService.DeleteTileErgasia(IdToDelete!.Value);
            // Clearing the Id hides the dialog again, because Visible follows IdToDelete.HasValue.
            IdToDelete = null;
            await OnCompleted.InvokeAsync();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card my-0");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "card-body");

            builder.OpenComponent<EgLoader>(4);
            builder.AddAttribute(5, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "form");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "form-body");

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "row form-group");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col");
            builder.OpenComponent<RequiredLabel>(14);
            builder.AddAttribute(15, "LabelText", "Από");
            builder.CloseComponent();
            builder.OpenComponent<TelerikDateTimePicker<DateTime>>(16);
            builder.AddAttribute(17, "Class", "w-100");
            builder.AddAttribute(18, "Value", Model.Apo);
            // ValueChanged writes the picked value straight into Model.Apo. ValueExpression tells
            // the picker which field it is bound to.
            builder.AddAttribute(19, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => Model.Apo = value));
            builder.AddAttribute(20, "ValueExpression", (Expression<Func<DateTime>>)(() => Model.Apo));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(21, "div");
            builder.AddAttribute(22, "class", "col");
            builder.AddMarkupContent(23, "<label>Έως</label>");
            // The end picker is bound to a nullable DateTime, so the end can be left empty. Unlike
            // the start field, it has no RequiredLabel.
            builder.OpenComponent<TelerikDateTimePicker<DateTime?>>(24);
            builder.AddAttribute(25, "Class", "w-100");
            builder.AddAttribute(26, "Value", Model.Eos);
            builder.AddAttribute(27, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, value => Model.Eos = value));
            builder.AddAttribute(28, "ValueExpression", (Expression<Func<DateTime?>>)(() => Model.Eos));
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(29, "div");
            builder.AddAttribute(30, "class", "row form-group");
            builder.OpenElement(31, "div");
            builder.AddAttribute(32, "class", "col");
            builder.AddMarkupContent(33, "<label>Σχόλια</label>");
            builder.OpenElement(34, "textarea");
            builder.AddAttribute(35, "type", "text");
            builder.AddAttribute(36, "class", "form-control");
            builder.AddAttribute(37, "cols", "3");
            // BindConverter formats the current text for the value attribute, and CreateBinder
            // writes the textarea's text back to Model.Sxolia on the change event.
            builder.AddAttribute(38, "value", BindConverter.FormatValue(Model.Sxolia));
            builder.AddAttribute(39, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Sxolia = value, Model.Sxolia));
            // Marks "value" as an attribute the browser itself updates, so the renderer keeps its
            // copy in step with what the user typed.
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(40, "div");
            builder.AddAttribute(41, "class", "card-footer d-flex align-items-center justify-content-center");

            builder.OpenElement(42, "button");
            builder.AddAttribute(43, "class", "btn btn-primary mr-1");
            builder.AddAttribute(44, "typeof", "button");
            // The callback wraps an async method, so Blazor awaits it and re-renders afterwards,
            // picking up the IsLoading changes and the replaced Model.
            builder.AddAttribute(45, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
            builder.AddMarkupContent(46, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
            builder.CloseElement();

            builder.OpenElement(47, "button");
            builder.AddAttribute(48, "class", "btn btn-danger");
            builder.AddAttribute(49, "typeof", "button");
            builder.AddAttribute(50, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDeleteClicked));
            builder.AddMarkupContent(51, "<i class=\"fas fa-trash\"></i> ΔΙΑΓΡΑΦΗ");
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The recorded Id is deleted only once the user confirms.
            builder.OpenComponent<ConfirmationDialog>(52);
            builder.AddAttribute(53, "OnConfirm", EventCallback.Factory.Create(this, OnDelete));
            builder.AddAttribute(54, "Visible", IdToDelete.HasValue);
            // Cancelling only clears the recorded Id. Nothing is sent and OnCompleted is not
            // invoked.
            builder.AddAttribute(55, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(56, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Εγγραφή Δυνατότητας Ηλ. Χτυπήματος;");
            builder.AddAttribute(57, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }
    }
}
