using Microsoft.AspNetCore.Components;
using Telerik.Blazor;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

/// <summary>
/// Shows its content and, over the element that Anchor selects, a tooltip made from TooltipTemplate.
/// </summary>
public partial class Tooltip
{
    [Parameter] public RenderFragment ChildContent { get; set; }

    [Parameter] public RenderFragment TooltipTemplate { get; set; }

    [Parameter] public string Anchor { get; set; }

    [Parameter] public TooltipPosition Position { get; set; } = TooltipPosition.Top;

    [Parameter] public string Width { get; set; }

    [Parameter] public string TooltipClass { get; set; }

    [Parameter] public bool ShowCallout { get; set; }

    [Parameter] public AnimationSettings Animation { get; set; }
}

/// <summary>
/// How a tooltip appears: its opening effects and their duration in milliseconds.
/// </summary>
public class AnimationSettings
{
    public AnimationSettingsOpen Open { get; set; }
}

public class AnimationSettingsOpen
{
    public string Effects { get; set; }

    public int Duration { get; set; }
}
