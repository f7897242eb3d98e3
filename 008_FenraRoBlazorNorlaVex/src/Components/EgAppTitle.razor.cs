using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Toolbelt.Blazor.HeadElement;

namespace FenraRo.Blazor.NorlaVex.Components;

/// <summary>
/// Component that sets the application's title and icon
/// </summary>
public class EgAppTitle : ComponentBase
{
    /// <summary>
    /// Title's text
    /// </summary>
    [Parameter] public string Label { get; set; }

    /// <summary>
    /// Renders the page title with its icon
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Title>(0);
        // The icon link and the label are both given to Title as its content.
        builder.AddComponentParameter(1, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "d-flex align-items-center justify-content-center");
            content.OpenComponent<Link>(2);
            content.AddComponentParameter(3, "Rel", "icon");
            // The path is root-relative, so the icon must be served at /img/favicon.ico from the
            // site root.
            content.AddComponentParameter(4, "Href", "/img/favicon.ico");
            content.CloseComponent();
            content.OpenElement(5, "span");
            content.AddContent(6, Label);
            content.CloseElement();
            content.CloseElement();
        }));
        builder.CloseComponent();
    }
}
