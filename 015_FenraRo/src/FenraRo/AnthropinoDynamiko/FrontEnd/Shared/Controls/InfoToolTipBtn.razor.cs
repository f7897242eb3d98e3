using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

/// <summary>
/// An info icon whose tooltip shows TooltipTemplate for the given item, or the text.
/// </summary>
public partial class InfoToolTipBtn
{
    private readonly string _id = "info-" + Guid.NewGuid().ToString("N");

    [Parameter] public string Text { get; set; }

    [Parameter] public Size Size { get; set; } = Size.Medium;

    [Parameter] public RenderFragment<object> TooltipTemplate { get; set; }

    [Parameter] public object Context { get; set; }
}

public enum Size
{
    Small,
    Medium,
    Large
}
