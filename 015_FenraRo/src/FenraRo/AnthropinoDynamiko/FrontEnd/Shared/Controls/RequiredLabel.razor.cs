/*
 * Renders a label whose text comes either from the LabelText string or from the LabelTextContent
 * fragment, optionally followed by a red asterisk and then RightContent. OnInitialized throws when
 * both text sources are supplied.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public class RequiredLabel : ComponentBase
{
    [Parameter]
    public string? LabelText { get; set; }

    [Parameter]
    public bool IsAsteriskVisible { get; set; }

    [Parameter]
    public string? Class { get; set; }

    [Parameter]
    public RenderFragment? RightContent { get; set; }

    [Parameter]
    public RenderFragment? LabelTextContent { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "label");
        builder.AddAttribute(1, "class", this.Class);

        // A non-blank LabelText takes precedence; a null or whitespace-only one falls through to
        // the fragment, and if neither is set the label has no text.
        if (!string.IsNullOrWhiteSpace(this.LabelText))
        {
            builder.AddContent(2, this.LabelText);
        }
        else if (this.LabelTextContent != null)
        {
            builder.AddContent(3, this.LabelTextContent);
        }

        if (this.IsAsteriskVisible)
        {
            builder.AddMarkupContent(4, "<span class=\"text-danger\" style=\"font-size:1.2rem;line-height:1rem;\"><b>*</b></span>");
        }

        // A null RightContent adds nothing to the label.
        builder.AddContent(5, this.RightContent);
        builder.CloseElement();
    }

    /// <summary>
    /// Runs once per instance with the first parameter values. A whitespace-only LabelText counts
    /// as empty here, matching the render check, so it may be combined with LabelTextContent.
    /// </summary>
    protected override void OnInitialized()
    {
        if (this.LabelTextContent != null && !string.IsNullOrWhiteSpace(this.LabelText))
        {
            throw new Exception("LabelTextContent & LabelText params cannot both have value");
        }
    }
}
