/*
 * Renders a modal Telerik window whose title is ConfirmTitle and whose body is either the Content
 * fragment or the ConfirmText string, followed by a row of EgButton components. There is always a
 * confirm button and a cancel button, and an extra confirm button appears only when the parent
 * binds OnConfirmExtra. Each button runs a handler that first sets the local Visible to false and
 * then invokes the matching parent callback. Any exception from that callback is passed to
 * DispatchExceptionAsync. Visible is a parameter, so whatever the parent passes on a later render
 * replaces the local value.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Control that shows confirmation dialog
/// </summary>
public class EgConfirmationDialog : ComponentBase
{
    /// <summary>
    /// Title of confirmation dialog
    /// </summary>
    [Parameter] public string ConfirmTitle { get; set; }

    /// <summary>
    /// Text of confirmation
    /// </summary>
    [Parameter] public string ConfirmText { get; set; }

    /// <summary>
    /// True if confirmation control is visable
    /// </summary>
    [Parameter] public bool Visible { get; set; }

    /// <summary>
    /// Delegate to call once user confirmed
    /// </summary>
    [Parameter] public EventCallback OnConfirm { get; set; }

    /// <summary>
    /// Delegate to call once user extra confirmed
    /// </summary>
    [Parameter] public EventCallback OnConfirmExtra { get; set; }

    /// <summary>
    /// Delegate to call once user Cancel
    /// </summary>
    [Parameter] public EventCallback OnCancel { get; set; }

    /// <summary>
    /// Confirm button title
    /// </summary>
    [Parameter] public string ConfirmButtonText { get; set; } = "Ναι";

    /// <summary>
    /// Confirm extra button title
    /// </summary>
    [Parameter] public string ConfirmExtraButtonText { get; set; } = "Δώσε Κείμενο";

    /// <summary>
    /// Cancel button title
    /// </summary>
    [Parameter] public string CancelButtonText { get; set; } = "Όχι";

    /// <summary>
    /// Custom content to show inside window
    /// </summary>
    [Parameter] public RenderFragment Content { get; set; }

    /// <summary>
    /// This runs once, when the component is first initialized, so the rule that Content and
    /// ConfirmText are exclusive is not checked again if the parameters change later.
    /// </summary>
    protected override void OnInitialized()
    {
        // ConfirmText is only counted as set when it has non-whitespace text, so Content together
        // with ConfirmText "  " passes this check.
        if (Content != null && !string.IsNullOrWhiteSpace(ConfirmText))
        {
            throw new Exception("Parameters 'Content' & 'ConfirmText' cannot both have value. Please use only one of them");
        }
    }

    /// <summary>
    /// Renders the modal window with its content and buttons
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<TelerikWindow>(0);
        builder.AddComponentParameter(1, "Modal", true);
        builder.AddComponentParameter(2, "Visible", Visible);
        // Stores the visibility the window reports back, so the next render passes the window its
        // current state rather than the old parameter value.
        builder.AddComponentParameter(3, "VisibleChanged", EventCallback.Factory.Create<bool>(this, (bool value) => { Visible = value; }));
        // Each RenderFragment lambda writes to its own builder, so its sequence numbers start
        // again at 0 without clashing with the outer ones.
        builder.AddComponentParameter(4, "WindowTitle", (RenderFragment)(title =>
        {
            title.OpenElement(0, "strong");
            title.AddContent(1, ConfirmTitle);
            title.CloseElement();
        }));
        builder.AddComponentParameter(5, "WindowContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "k-content k-window-content k-dialog-content");
            // When both are absent, ConfirmText is null and the body div renders empty.
            if (Content != null)
            {
                content.AddContent(2, Content);
            }
            else
            {
                content.AddContent(3, ConfirmText);
            }
            content.CloseElement();

            content.OpenElement(4, "div");
            content.AddAttribute(5, "class", "k-dialog-buttongroup k-dialog-button-layout-stretched");

            content.OpenComponent<EgButton>(6);
            // EventCallback.Factory.Create binds the handler to this component as its receiver.
            content.AddComponentParameter(7, "OnClickButton", EventCallback.Factory.Create(this, ActionConfirmed));
            content.AddComponentParameter(8, "ButtonClass", "btn-success");
            content.AddComponentParameter(9, "ButtonText", ConfirmButtonText);
            content.AddComponentParameter(10, "IconClass", "fa-solid fa-check-double");
            content.AddComponentParameter(11, "IconMargin", "ml-1");
            content.CloseComponent();

            // HasDelegate is true only when the parent has bound OnConfirmExtra, so by default
            // only two buttons are shown.
            if (OnConfirmExtra.HasDelegate)
            {
                content.OpenComponent<EgButton>(12);
                content.AddComponentParameter(13, "OnClickButton", EventCallback.Factory.Create(this, ActionConfirmedExtra));
                // The "ml-1" in ButtonClass spaces this button from the one before it; the confirm
                // button has no such class because it comes first.
                content.AddComponentParameter(14, "ButtonClass", "btn-warning ml-1");
                content.AddComponentParameter(15, "ButtonText", ConfirmExtraButtonText);
                content.AddComponentParameter(16, "IconClass", "fa-solid fa-check");
                content.AddComponentParameter(17, "IconMargin", "ml-1");
                content.CloseComponent();
            }

            content.OpenComponent<EgButton>(18);
            content.AddComponentParameter(19, "OnClickButton", EventCallback.Factory.Create(this, ActionCancelled));
            content.AddComponentParameter(20, "ButtonClass", "btn-danger ml-1");
            content.AddComponentParameter(21, "ButtonText", CancelButtonText);
            content.AddComponentParameter(22, "IconClass", "fa-solid fa-xmark");
            content.AddComponentParameter(23, "IconMargin", "ml-1");
            content.CloseComponent();

            content.CloseElement();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Visible is set to false before the parent callback is awaited, so the change is already in
    /// place before the parent's handler runs.
    /// </summary>
    public async void ActionConfirmed()
    {
        Visible = false;
        try
        {
            await OnConfirm.InvokeAsync();
        }
        catch (Exception ex)
        {
            // Sends the exception to the renderer's component error handling, where an enclosing
            // error boundary can catch it.
            await DispatchExceptionAsync(ex);
        }
    }
    /// <summary>
    /// Follows the same hide-then-invoke order as ActionConfirmed, but invokes OnConfirmExtra.
    /// </summary>
    public async void ActionConfirmedExtra()
    {
        Visible = false;
        try
        {
            await OnConfirmExtra.InvokeAsync();
        }
        catch (Exception ex)
        {
            await DispatchExceptionAsync(ex);
        }
    }
    /// <summary>
    /// Follows the same hide-then-invoke order, but invokes OnCancel. Closing the window through
    /// its own close control does not call OnCancel.
    /// </summary>
    public async void ActionCancelled()
    {
        Visible = false;
        try
        {
            await OnCancel.InvokeAsync();
        }
        catch (Exception ex)
        {
            await DispatchExceptionAsync(ex);
        }
    }
}
