/*
 * Writes a busy indicator straight into the render tree. When IsLoading is set it writes a status
 * div with a pulsing spinner icon and, only if LoadingMessage is non-empty, a div with that text;
 * otherwise it writes nothing.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Loading indicator: while IsLoading is false nothing is rendered.
/// </summary>
public class EgLoader : ComponentBase
{
    [Parameter] public bool IsLoading { get; set; }

    [Parameter] public string LoadingMessage { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (!IsLoading)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "eg-loader w-100 text-center text-primary p-1");
        builder.AddAttribute(2, "role", "status");
        builder.AddMarkupContent(3, "<i class=\"fas fa-spinner fa-pulse fa-2x\"></i>");
        // The sequence numbers are fixed literals whether or not this branch runs, as Blazor's
        // diff expects.
        if (!string.IsNullOrEmpty(LoadingMessage))
        {
            builder.OpenElement(4, "div");
            builder.AddContent(5, LoadingMessage);
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}
