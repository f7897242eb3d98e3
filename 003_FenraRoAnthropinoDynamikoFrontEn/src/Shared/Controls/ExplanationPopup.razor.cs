/*
 * Renders a small icon button that opens a Modal whose title, window size and body come from
 * parameters. The IsPopUpOpen flag links the two: the button sets it, the modal reads it as
 * IsOpen, and closing the modal clears it.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;

public class ExplanationPopup : ComponentBase
{
    [Parameter]
    public string TitleText { get; set; }
    [Parameter]
    public string AdditionalCssClass { get; set; }
    [Parameter]
    public string IconFaClass { get; set; } = "far fa-question-circle";
    [Parameter]
    public string PopupSize { get; set; } = "sm";
    [Parameter]
    public RenderFragment PopUpContent { get; set; }

    /// <summary>Indicates that the explanation popup should open.</summary>
    public bool IsPopUpOpen { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        builder.AddAttribute(1, "class", "btn btn-flat-info btn-sm p-0 m-0");
        // The callback's receiver is this component, so the click triggers a re-render that passes
        // IsOpen true to the Modal.
        builder.AddAttribute(2, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsPopUpOpen = true; }));
        builder.OpenElement(3, "i");
        // With the default icon this yields "text-info far fa-question-circle fa-sm"; a custom
        // IconFaClass replaces only the middle part.
        builder.AddAttribute(4, "class", "text-info " + IconFaClass + " fa-sm");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(5, "\r\n\r\n");

        builder.OpenComponent<Modal>(6);
        builder.AddAttribute(7, "WindowSize", PopupSize);
        builder.AddAttribute(8, "Title", TitleText);
        builder.AddAttribute(9, "IsOpen", IsPopUpOpen);
        builder.AddAttribute(10, "ModalHeight", 450);
        // Clearing the flag on close lets the next button click open the modal again.
        builder.AddAttribute(11, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsPopUpOpen = false; }));
        // Wraps the caller's PopUpContent so it becomes the Modal's ChildContent.
        RenderFragment popupBody = contentBuilder =>
        {
            contentBuilder.AddContent(13, PopUpContent);
        };
        builder.AddAttribute(12, "ChildContent", popupBody);
        builder.CloseComponent();
    }

}
