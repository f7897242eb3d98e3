using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    /// <summary>
    /// The progress of a long back-end job: a header, a bar filled to Value percent, the caller's
    /// info line, and the error when the job stopped on one. A finished job shows a full green bar.
    /// </summary>
    public class TaldevelProgressBar : ComponentBase
    {
        [Parameter] public int Value { get; set; }
        [Parameter] public bool HasFinished { get; set; }
        [Parameter] public bool HasError { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public RenderFragment HeaderTemplate { get; set; }
        [Parameter] public RenderFragment InfoTemplate { get; set; }
        [Parameter] public RenderFragment ErrorTemplate { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            var percent = HasFinished && !HasError ? 100 : Math.Clamp(Value, 0, 100);
            var barClass = HasError ? "bg-danger" : HasFinished ? "bg-success" : "progress-bar-striped progress-bar-animated";

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", ("taldevel-progress " + Class).Trim());
            builder.OpenElement(2, "h6");
            builder.AddContent(3, HeaderTemplate);
            builder.CloseElement();
            builder.OpenElement(4, "div");
            builder.AddAttribute(5, "class", "progress");
            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "progress-bar " + barClass);
            builder.AddAttribute(8, "role", "progressbar");
            builder.AddAttribute(9, "style", $"width:{percent}%");
            builder.AddAttribute(10, "aria-valuenow", percent);
            builder.AddContent(11, $"{percent}%");
            builder.CloseElement();
            builder.CloseElement();
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "mt-1");
            builder.AddContent(14, InfoTemplate);
            builder.CloseElement();
            if (HasError)
            {
                builder.OpenElement(15, "div");
                builder.AddAttribute(16, "class", "text-danger mt-1");
                builder.AddContent(17, ErrorTemplate);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }
}
