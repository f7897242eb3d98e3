using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Tooltip placed in a "tooltip-container" beside a button that the user's rights disable; it is
/// rendered only while IsDisplayed is true.
/// </summary>
public class EgTooltip : ComponentBase
{
    [Parameter] public bool IsDisplayed { get; set; }

    [Parameter] public string TooltipPosition { get; set; } = "top";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsDisplayed)
        {
            return;
        }

        builder.OpenElement(0, "span");
        builder.AddAttribute(1, "class", "tooltip-text tooltip-" + TooltipPosition);
        builder.AddContent(2, "Δεν έχετε δικαίωμα για αυτή την ενέργεια.");
        builder.CloseElement();
    }
}
