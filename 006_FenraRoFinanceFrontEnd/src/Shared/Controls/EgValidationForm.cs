/*
 * A Blazor form that checks its Model with a FluentValidation validator built from ValidatorType
 * and keeps the outcome in a private validation object. It shows any error messages as a list
 * below the caller's FormContent. SubmitForm runs ValidateModel first and raises OnValidSubmit
 * only when the model passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRo.Finance.Core.Abstractions.UiElements;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class EgValidationForm : EditForm
    {
        [Parameter]
        public Type ValidatorType { get; set; }

        [Parameter]
        public RenderFragment FormContent { get; set; }

        /// <summary>
        /// ValidateModel writes this object and BuildRenderTree reads its Errors, so the latest
        /// validation result is what gets shown.
        /// </summary>
        FormValidationDto validationDto = new FormValidationDto();

        protected override void OnInitialized()
        {
            if (Model == null)
            {
                throw new InvalidOperationException("EgValidationForm requires a Model parameter.");
            }
            base.OnInitialized();
        }

        public void ValidateModel()
        {
            // Without a model or validator type, the form is marked invalid with one fixed message
            // and returns before the edit context is notified.
            if (Model == null || ValidatorType == null)
            {
                validationDto.IsValid = false;
                validationDto.Errors.Clear();
                validationDto.Errors.Add("Model or ValidatorType is not set.");
                return;
            }

            // ValidatorType must implement IValidator and have a public parameterless constructor;
            // a new validator is created on every call.
            var validator = (FluentValidation.IValidator)Activator.CreateInstance(ValidatorType);
            var validationResult = validator.Validate(new FluentValidation.ValidationContext<object>(Model));

            validationDto.IsValid = validationResult.IsValid;
            // The error list is replaced rather than appended to, so two failing rules leave
            // exactly two messages.
            validationDto.Errors = validationResult.IsValid ? new List<string>() :
                validationResult.Errors.Select(e => e.ErrorMessage).ToList();

            EditContext.NotifyValidationStateChanged();
        }

        public void SubmitForm()
        {
            ValidateModel();
            // When validation fails, OnValidSubmit is not raised and the stored errors are what
            // the list shows.
            if (validationDto.IsValid)
            {
                EditContext.NotifyValidationStateChanged();
                OnValidSubmit.InvokeAsync(EditContext);
            }
        }

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<Microsoft.AspNetCore.Components.Forms.EditForm>(0);
            __builder.AddComponentParameter(1, "EditContext", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<Microsoft.AspNetCore.Components.Forms.EditContext>(EditContext));
            __builder.AddAttribute(2, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment<Microsoft.AspNetCore.Components.Forms.EditContext>)((context) => (__builder2) => {
                __builder2.AddContent(3, FormContent);
                // The ul element appears only when at least one message exists, with one li per
                // message.
                if (validationDto.Errors.Any())
                {
                    __builder2.OpenElement(4, "ul");
                    foreach (var e in validationDto.Errors)
                    {
                        __builder2.OpenElement(5, "li");
                        __builder2.AddContent(6, e);
                        __builder2.CloseElement();
                    }
                    __builder2.CloseElement();
                }
            }));
            __builder.CloseComponent();
        }
    }
}
