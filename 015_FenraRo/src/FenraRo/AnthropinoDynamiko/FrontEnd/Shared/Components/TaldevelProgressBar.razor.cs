using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;

/// <summary>
/// Progress of a long-running job as a percentage bar, with a header, an info line and, once the
/// job has stopped on an error, the error text.
/// </summary>
public partial class TaldevelProgressBar
{
    [Parameter] public int Value { get; set; }

    [Parameter] public string Class { get; set; }

    [Parameter] public bool HasFinished { get; set; }

    [Parameter] public bool HasError { get; set; }

    [Parameter] public RenderFragment HeaderTemplate { get; set; }

    [Parameter] public RenderFragment InfoTemplate { get; set; }

    [Parameter] public RenderFragment ErrorTemplate { get; set; }

    private string BarClass => HasError ? "bg-danger" : HasFinished ? "bg-success" : "progress-bar-striped progress-bar-animated";
}
