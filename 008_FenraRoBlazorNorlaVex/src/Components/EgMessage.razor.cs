/*
 * Always renders one alert div, even when MessageString is empty; its class is "alert mb-2 " plus
 * ClassName, and the message is added as text content.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// A message box; ClassName sets its colours, e.g. "bg-warning".
/// </summary>
public class EgMessage : ComponentBase
{
    [Parameter] public string ClassName { get; set; }

    [Parameter] public string MessageString { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // A null ClassName concatenates as empty, leaving the bare "alert mb-2 ".
        builder.AddAttribute(1, "class", "alert mb-2 " + ClassName);
        builder.AddAttribute(2, "role", "alert");
        builder.AddContent(3, MessageString);
        builder.CloseElement();
    }
}
