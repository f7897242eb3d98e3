using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;

/// <summary>
/// Window size classes, from the narrowest up.
/// </summary>
public enum MediaQueryBreakpointSize
{
    ExtraSmall = 1,
    Small = 2,
    Medium = 3,
    Large = 4,
    ExtraLarge = 5
}

/// <summary>
/// Hands the window's size class down to the pages, which lay themselves out by it.
/// </summary>
public class AppMediaQueriesManager : ComponentBase
{
    [Parameter]
    public RenderFragment ChildContent { get; set; }

    public MediaQueryBreakpointSize WindowSize { get; set; } = MediaQueryBreakpointSize.ExtraLarge;

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<CascadingValue<AppMediaQueriesManager>>(0);
        builder.AddAttribute(1, "Value", this);
        builder.AddAttribute(2, "ChildContent", ChildContent);
        builder.CloseComponent();
    }
}
