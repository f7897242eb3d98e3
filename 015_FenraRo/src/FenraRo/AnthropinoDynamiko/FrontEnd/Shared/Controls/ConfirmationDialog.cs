/*
 * Shows a modal Telerik window asking the user to confirm. It has a bold title, a body taken from
 * Content or ConfirmText, and confirm, optional extra and cancel buttons. Each button runs one of
 * the Action methods, which hides the window and then invokes the matching callback. The header
 * CSS class comes from NotificationType via UIUtils.
 */
using System;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Telerik.Blazor.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class ConfirmationDialog : ComponentBase
    {
        [Parameter]
        public string ConfirmTitle { get; set; }
        /// <summary>
        /// Mutually exclusive with Content; OnInitialized throws when both are set.
        /// </summary>
        [Parameter]
        public string ConfirmText { get; set; }
        [Parameter]
        public bool Visible { get; set;}
        [Parameter]
        public EventCallback OnConfirm { get; set;}
        /// <summary>
        /// The middle button is rendered only when a handler is attached to this callback.
        /// </summary>
        [Parameter]
        public EventCallback OnConfirmExtra { get; set; }
        [Parameter]
        public EventCallback OnCancel { get; set;}


        [Parameter]
        public string ConfirmButtonText { get; set; } = "Ναι";
        [Parameter]
        public string ConfirmExtraButtonText { get; set; } = "Δώσε Κείμενο";
        [Parameter]
        public string CancelButtonText { get; set; } = "Όχι";
        [Parameter]
        public NotificationType NotificationType { get; set;} = NotificationType.Question;
        [Parameter]
        public RenderFragment Content { get; set; }


        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikWindow>(0);
            builder.AddAttribute(1, "Modal", true);
            // The class is "eg-dialog-header-" followed by the name UIUtils returns for
            // NotificationType, which defaults to Question.
            builder.AddAttribute(2, "Class", "eg-dialog-header-" + UIUtils.GetCssClassNameFromNotificationType(NotificationType));
            builder.AddAttribute(3, "Visible", Visible);
            // Closing through the window's own controls updates only this component's Visible
            // value.
            builder.AddAttribute(4, "VisibleChanged", EventCallback.Factory.Create<bool>(this, value => Visible = value));
            builder.AddAttribute(5, "WindowTitle", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.OpenElement(6, "strong");
                titleBuilder.AddContent(7, ConfirmTitle);
                titleBuilder.CloseElement();
            }));
            builder.AddAttribute(8, "WindowContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenElement(9, "div");
                contentBuilder.AddAttribute(10, "class", "k-content k-window-content k-dialog-content");
                // Content takes precedence; otherwise ConfirmText is shown as encoded text.
                if (Content != null)
                {
                    contentBuilder.AddContent(11, Content);
                }
                else
                {
                    contentBuilder.AddContent(12, ConfirmText);
                }
                contentBuilder.CloseElement();
                contentBuilder.AddMarkupContent(13, "\r\n        ");

                contentBuilder.OpenElement(14, "div");
                contentBuilder.AddAttribute(15, "class", "k-dialog-buttongroup k-dialog-button-layout-stretched");

                // The confirm and cancel buttons are always present, and their order here is their
                // order in the button row.
                contentBuilder.OpenComponent<EgButton>(16);
                contentBuilder.AddAttribute(17, "OnClickButton", EventCallback.Factory.Create(this, ActionConfirmed));
                contentBuilder.AddAttribute(18, "ButtonClass", "btn-success");
                contentBuilder.AddAttribute(19, "ButtonText", ConfirmButtonText);
                contentBuilder.AddAttribute(20, "IconClass", "fa-solid fa-check-double");
                contentBuilder.AddAttribute(21, "IconMargin", "ml-1");
                contentBuilder.CloseComponent();

                if (OnConfirmExtra.HasDelegate)
                {
                    contentBuilder.OpenComponent<EgButton>(22);
                    contentBuilder.AddAttribute(23, "OnClickButton", EventCallback.Factory.Create(this, ActionConfirmedExtra));
                    contentBuilder.AddAttribute(24, "ButtonClass", "btn-warning ml-1");
                    contentBuilder.AddAttribute(25, "ButtonText", ConfirmExtraButtonText);
                    contentBuilder.AddAttribute(26, "IconClass", "fa-solid fa-check");
                    contentBuilder.AddAttribute(27, "IconMargin", "ml-1");
                    contentBuilder.CloseComponent();
                }

                contentBuilder.OpenComponent<EgButton>(28);
                contentBuilder.AddAttribute(29, "OnClickButton", EventCallback.Factory.Create(this, ActionCancelled));
                contentBuilder.AddAttribute(30, "ButtonClass", "btn-danger ml-1");
                contentBuilder.AddAttribute(31, "ButtonText", CancelButtonText);
                contentBuilder.AddAttribute(32, "IconClass", "fa-solid fa-xmark");
                contentBuilder.AddAttribute(33, "IconMargin", "ml-1");
                contentBuilder.CloseComponent();

                contentBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        protected override void OnInitialized()
        {
            // The check runs only on first initialization, so setting both parameters later is not
            // rejected.
            if (Content != null && !string.IsNullOrWhiteSpace(ConfirmText)) throw new Exception("Parameters 'Content' & 'ConfirmText' cannot both have value. Please use only one of them");
        }

        /// <summary>
        /// Visible is cleared before the await, so the re-render that follows the click already
        /// hides the window while OnConfirm may still be running; the callback receives a null
        /// argument.
        /// </summary>
        public async void ActionConfirmed() 
        {
            Visible = false;
            await OnConfirm.InvokeAsync(null);
        }

        /// <summary>
        /// Same order as ActionConfirmed, for the extra button.
        /// </summary>
        public async void ActionConfirmedExtra() 
        {
            Visible = false;
            await OnConfirmExtra.InvokeAsync(null);
        }

        /// <summary>
        /// Same order as ActionConfirmed, for the cancel button.
        /// </summary>
        public async void ActionCancelled() 
        {
            Visible = false;
            await OnCancel.InvokeAsync(null);
        }
    }
}
