using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Component that shows collapsable panel & headers
/// </summary>
public class Accordion : ComponentBase
{
    /// <summary>
    /// Component's content
    /// </summary>
    [Parameter] public RenderFragment ChildContent { get; set; }

    /// <summary>
    /// True if collapsed, otherwise false
    /// </summary>
    [Parameter] public bool Collapsed { get; set; }

    /// <summary>
    /// Component's title
    /// </summary>
    [Parameter] public string Title { get; set; }

    /// <summary>
    /// Renders the header and, when open, the panel
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "collapsable");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "title");
        // A handler created through EventCallback makes this component re-render after Toggle, so
        // the chevron and panel follow the new state.
        builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, Toggle));
        if (Collapsed)
        {
            builder.AddMarkupContent(5, "<i class=\"fas fa-chevron-right mr-1\"></i>");
        }
        else
        {
            builder.AddMarkupContent(6, "<i class=\"fas fa-chevron-down mr-1\"></i>");
        }
        builder.AddContent(7, Title);
        builder.CloseElement();

        builder.CloseElement();

        // When collapsed, ChildContent is not rendered at all, so its components are removed and
        // start fresh when the panel is opened again.
        if (!Collapsed)
        {
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "collapsable-panel");
            builder.AddContent(10, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>
    /// Collapses/Opens current element
    /// </summary>
    private void Toggle()
    {
        // Collapsed is a parameter changed locally. A later parent render that passes Collapsed
        // again overwrites the toggled value.
        Collapsed = !Collapsed;
    }
}
