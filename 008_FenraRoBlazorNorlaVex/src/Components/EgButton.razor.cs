using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Custom button
/// </summary>
public class EgButton : ComponentBase
{
    /// <summary>
    /// Represents the event that is called when a button is clicked.
    /// </summary>
    [Parameter] public EventCallback OnClickButton { get; set; }

    /// <summary>
    /// Text for the button's title
    /// </summary>
    [Parameter] public string ButtonText { get; set; } = "Αποθήκευση";

    /// <summary>
    /// Class for the icon
    /// </summary>
    [Parameter] public string IconClass { get; set; } = "fa-regular fa-floppy-disk";

    /// <summary>
    /// Icon of second icon
    /// </summary>
    [Parameter] public string SecondIconClass { get; set; } = "";

    /// <summary>
    /// Class for the margin between icon & Text
    /// </summary>
    [Parameter] public string IconMargin { get; set; } = "ml-2";

    /// <summary>
    /// Gets or sets the CSS class for the button.
    /// </summary>
    [Parameter] public string ButtonClass { get; set; } = "btn-primary";

    /// <summary>
    /// Enables/Disables the button
    /// </summary>
    [Parameter] public bool Disabled { get; set; } = false;

    /// <summary>
    /// Button's title as uppercase
    /// </summary>
    [Parameter] public bool UpperCase { get; set; } = true;

    /// <summary>
    /// Custom Css style
    /// </summary>
    [Parameter] public string CustomStyle { get; set; }

    /// <summary>
    /// Renders the button with its text and icons
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "button");
        // Example: defaults give "btn-primary text-uppercase m-0 taldevel-btn btn". With UpperCase
        // false, an extra space is left, which the class list ignores.
        builder.AddAttribute(1, "class", ButtonClass + " " + (UpperCase ? "text-uppercase" : "") + " m-0 taldevel-btn btn");
        // A null CustomStyle leaves the style attribute out of the output.
        builder.AddAttribute(2, "style", CustomStyle);
        // Type "button" keeps a click from submitting an enclosing form.
        builder.AddAttribute(3, "type", "button");
        // Blazor renders a boolean attribute only when true, so false produces an enabled button.
        builder.AddAttribute(4, "disabled", Disabled);
        // An unset OnClickButton makes InvokeAsync do nothing.
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnClickButton.InvokeAsync()));
        builder.AddContent(6, ButtonText);

        // With no second icon, a single icon gets IconMargin. Otherwise the two icons are stacked,
        // the first at 1x over the second at 2x, and IconMargin is not applied.
        if (string.IsNullOrEmpty(SecondIconClass))
        {
            builder.OpenElement(7, "i");
            builder.AddAttribute(8, "class", IconClass + " " + IconMargin);
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(9, "span");
            builder.AddAttribute(10, "class", "fa-stack");
            builder.OpenElement(11, "i");
            builder.AddAttribute(12, "class", IconClass + " fa-stack-1x");
            builder.CloseElement();
            builder.OpenElement(13, "i");
            builder.AddAttribute(14, "class", SecondIconClass + " fa-stack-2x");
            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
    }
}
