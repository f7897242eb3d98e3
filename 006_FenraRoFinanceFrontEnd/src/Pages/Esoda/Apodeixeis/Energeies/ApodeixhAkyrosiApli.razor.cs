/*
 * Renders a form that collects a reason for cancelling the receipt identified by ApodeixhId and
 * sends it to the HTTP service. OnInitialized creates the request model and its EditContext, and
 * the form is rendered only once both exist. On Save, OnSubmit validates the model; if it is
 * valid, it shows the loader overlay, calls the service, hides the loader and hands the response
 * to the parent through OnComplete. Validation failures and service exceptions become an HTML list
 * in AkirosiValidationErrors, which the render tree outputs as raw markup above the buttons.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Linq.Expressions;
using Telerik.Blazor.Components;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FluentValidation;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.Energeies
{
    /// <summary>
    /// Component class for the <see cref="ApodeixhAkyrosiApli"/> component.
    /// </summary>
    [Layout(typeof(MainLayout))]
    public class ApodeixhAkyrosiApli : ComponentBase
    {
        /// <summary>
        /// Current <see cref="EditContext"/> instance.
        /// </summary>
        private EditContext? AkyrosiEditContext;



        /// <summary>
        /// Apodeixh Identification
        /// </summary>
        [Parameter]
        public long ApodeixhId { get; set; }

        /// <summary>
        /// Apodeixh Cancel event callback.
        /// </summary>
        [Parameter]
        public EventCallback<bool> CancelClick { get; set; }


        /// <summary>
        /// Apodeixh information CallBack Action
        /// </summary>
        [Parameter]
        public EventCallback<ApodeixhEsodonResponse> OnComplete { get; set; }


        /// <summary>
        /// Provider for API calls related with <see cref="ApodeixhEsodonResponse"/> model.
        /// </summary>
        [Inject]
        private ApodeixeisEsodonHttpService ApodeixeisHttpService { get; set; }


        /// <summary>
        /// Available options for the request to cancellation an invoice.
        /// </summary>
        public AkyrosiApodeixiEsodonRequest? AkyrosiOptions { get; set; }
        /// <summary>
        /// Used by OnSubmit to check the request model directly, apart from the FluentValidator
        /// component placed inside the EditForm.
        /// </summary>
        private readonly AkyrosiApodeixiEsodonRequestValidator AkirosiValidator = new();
        /// <summary>
        /// Holds an HTML list built by OnSubmit; when not blank it is rendered unescaped as markup,
        /// so whatever is stored here must already be valid, encoded HTML.
        /// </summary>
        public string AkirosiValidationErrors { get; set; } = "";


        /// <summary>
        /// Indicates whether data are being loaded at component initialization.
        /// </summary>
        public bool IsLoading { get; set; }


        /// <summary>
        /// Renders the loader and the cancellation form.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The loader overlay is always part of the tree; only its Visible parameter changes,
            // driven by IsLoading around the service call.
            builder.OpenComponent<TelerikLoaderContainer>(0);
            builder.AddComponentParameter(1, "Visible", IsLoading);
            builder.AddComponentParameter(2, "Text", null);
            builder.AddComponentParameter(3, "Class", "initial-data-loader");
            builder.AddComponentParameter(4, "OverlayThemeColor", "dark");
            // The template replaces the overlay's default content with a large pulsing loader.
            builder.AddAttribute(5, "Template", (RenderFragment)(loaderBuilder =>
            {
                loaderBuilder.OpenComponent<TelerikLoader>(6);
                loaderBuilder.AddComponentParameter(7, "Type", LoaderType.Pulsing);
                loaderBuilder.AddComponentParameter(8, "ThemeColor", "Primary");
                loaderBuilder.AddComponentParameter(9, "Size", "lg");
                loaderBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // The form is skipped until OnInitialized has created both the model and the
            // EditContext that wraps it.
            if (AkyrosiOptions != null && AkyrosiEditContext != null)
            {
                builder.OpenComponent<EditForm>(10);
                builder.AddComponentParameter(11, "EditContext", AkyrosiEditContext);
                // Sequence numbers must stay fixed per position so Blazor can diff renders; gaps
                // such as 14 and 38 are allowed, but reusing a number for different content is
                // not.
                builder.AddAttribute(12, "ChildContent", (RenderFragment<EditContext>)(context => formBuilder =>
                {
                    formBuilder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<AkyrosiApodeixiEsodonRequestValidator>>(13);
                    formBuilder.CloseComponent();

                    formBuilder.OpenElement(15, "div");
                    formBuilder.AddAttribute(16, "class", "row");
                    formBuilder.OpenElement(17, "div");
                    formBuilder.AddAttribute(18, "class", "form-group col-12");
                    formBuilder.AddMarkupContent(19, "<label>Αιτιολογία*</label>");
                    formBuilder.OpenComponent<TelerikTextArea>(20);
                    formBuilder.AddComponentParameter(21, "Name", "AitiologiaAkirosis");
                    formBuilder.AddComponentParameter(22, "AutoSize", true);
                    formBuilder.AddComponentParameter(23, "Class", " ");
                    formBuilder.AddComponentParameter(24, "Width", "100%");
                    // Value, ValueChanged and ValueExpression together form a manual two-way
                    // binding: edits go straight into the request model, and ValueExpression lets
                    // the text area identify its field within the EditContext.
                    formBuilder.AddComponentParameter(25, "Value", AkyrosiOptions.AitiologiaAkirosis);
                    formBuilder.AddComponentParameter(26, "ValueChanged", EventCallback.Factory.Create<string>(this, value => AkyrosiOptions.AitiologiaAkirosis = value));
                    formBuilder.AddComponentParameter(27, "ValueExpression", (Expression<Func<string>>)(() => AkyrosiOptions.AitiologiaAkirosis));
                    formBuilder.CloseComponent();
                    formBuilder.CloseElement();
                    formBuilder.CloseElement();

                    // The error block appears only after OnSubmit has stored a non-blank list.
                    if (!string.IsNullOrWhiteSpace(AkirosiValidationErrors))
                    {
                        formBuilder.OpenElement(28, "div");
                        formBuilder.AddAttribute(29, "class", "form-msgs mt-2 px-2");
                        formBuilder.AddContent(30, (MarkupString)AkirosiValidationErrors);
                        formBuilder.CloseElement();
                    }

                    formBuilder.OpenElement(31, "div");
                    formBuilder.AddAttribute(32, "class", "d-flex flex-wrap align-items-center mt-2");
                    formBuilder.OpenElement(33, "button");
                    formBuilder.AddAttribute(34, "class", "btn btn-primary btn-sm m-0 mr-1");
                    formBuilder.AddAttribute(35, "type", "button");
                    // Both buttons are type button, so clicking them never submits the EditForm;
                    // saving goes only through OnSubmit.
                    formBuilder.AddAttribute(36, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSubmit));
                    formBuilder.AddMarkupContent(37, "<i class=\"fa-regular fa-floppy-disk fa-fw\"></i> Αποθήκευση");
                    formBuilder.CloseElement();
                    formBuilder.OpenElement(39, "button");
                    formBuilder.AddAttribute(40, "class", "btn btn-warning btn-sm mb-0");
                    formBuilder.AddAttribute(41, "type", "button");
                    // Invoked with no argument, so the parent receives the default bool value,
                    // false.
                    formBuilder.AddAttribute(42, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => CancelClick.InvokeAsync()));
                    formBuilder.AddMarkupContent(43, "<i class=\"fa-solid fa-xmark fa-fw\"></i> Κλείσιμο");
                    formBuilder.CloseElement();
                    formBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }
        }


        /// <summary>
        /// Component initialization logic.
        /// </summary>
        protected override void OnInitialized()
        {
            // The EditContext wraps this same instance, so the binding lambdas and OnSubmit all
            // read and write one object.
            AkyrosiOptions = new AkyrosiApodeixiEsodonRequest();
            AkyrosiEditContext = new(AkyrosiOptions);
        }
        private async void OnSubmit()
        {

            // Validation block
            var result = await AkirosiValidator.ValidateAsync(AkyrosiOptions);
            // Check the validation result
            if (result.IsValid)
            {
                // The loader is shown and a render is forced before the await, so the overlay is
                // visible while the request is in flight.
                IsLoading = true;
                StateHasChanged();
                try
                {
                    // The long identifier is narrowed to int for the service call.
                    var response = await ApodeixeisHttpService.Akyrosi((int)ApodeixhId, AkyrosiOptions);
                    IsLoading = false;
                    StateHasChanged();

                    // The loader is hidden and rendered before the parent is notified, so the
                    // overlay is gone whatever the parent does with the response.
                    await OnComplete.InvokeAsync(response);
                }
                catch (Exception ex)
                {
                    IsLoading = false;
                    // The exception text is HTML-encoded because the string is later rendered as
                    // raw markup; a message a<b becomes <ul><li>a&lt;b</li></ul>.
                    this.AkirosiValidationErrors = $"<ul><li>{System.Net.WebUtility.HtmlEncode(ex.Message)}</li></ul>";
                    StateHasChanged();
                }
            }
            else
            {
                // The list is rebuilt from scratch on each failed attempt; two errors A and B give
                // <ul><li>A</li><li>B</li></ul>, with the messages inserted as the validator
                // returns them.
                this.AkirosiValidationErrors = "<ul>";

                foreach (var error in result.Errors)
                {
                    this.AkirosiValidationErrors += $"<li>{error.ErrorMessage}</li>"; // Construct your error message
                }

                this.AkirosiValidationErrors += "</ul>";
            }
        }

    }

}
