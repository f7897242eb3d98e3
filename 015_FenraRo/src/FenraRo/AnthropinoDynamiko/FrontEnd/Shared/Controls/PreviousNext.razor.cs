/*
 * Renders a previous/next strip from a PreviousNextInfoResponse. A button appears for each
 * neighbour that exists; it shows that neighbour's Perigrafi or PerigrafiAlternative and, when
 * clicked, passes that neighbour to OnPreviousClicked or OnNextClicked. A position counter flanked
 * by dividers appears only when both neighbours exist. When Model is null no strip is drawn, but
 * the inline style block is still emitted.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public class PreviousNext : ComponentBase
{
    /// <summary>
    /// Inline stylesheet for the strip; on hover the .prev and .next buttons round only their outer
    /// corners, so together they match the strip's rounded ends.
    /// </summary>
    private const string Styles = "<style>\r\n    .prevnext {\r\n        display: flex;\r\n        align-items: center;\r\n        background: white;\r\n        color: var(--blue-gradient-2);\r\n        border-radius: 14px;\r\n        font-size: 16px;\r\n    }\r\n    \r\n    .divider {\r\n        font-size: 22px;\r\n    }\r\n    \r\n    .prevnext .btn:hover {\r\n        background: var(--blue);\r\n        color: white;\r\n    }\r\n    \r\n    .prevnext .btn.prev:hover {\r\n        border-top-left-radius: 12px;\r\n        border-bottom-left-radius: 12px;\r\n        border-top-right-radius: 0;\r\n        border-bottom-right-radius: 0;\r\n    }\r\n    \r\n    .prevnext .btn.next:hover {\r\n        border-top-left-radius: 0;\r\n        border-bottom-left-radius: 0;\r\n        border-top-right-radius: 12px;\r\n        border-bottom-right-radius: 12px;\r\n    }\r\n</style>";

    [Parameter]
    public PreviousNextInfoResponse? Model { get; set; }

    /// <summary>
    /// Ενα μοντέλο data μπορεί να έχει πάνω από ένα Perigrafi. Αν αυτήν είναι True παίρνει το perigrafiAlternative.
    /// </summary>
    [Parameter]
    public bool UseAlternativePerigrafi { get; set; }

    [Parameter]
    public EventCallback<PreviousNextInfoResult?> OnPreviousClicked { get; set; }

    [Parameter]
    public EventCallback<PreviousNextInfoResult?> OnNextClicked { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Lambdas below capture this local, so each click passes the neighbour that belonged to
        // the model of the render that drew the button.
        var model = this.Model;
        if (model != null)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "prevnext d-flex align-items-center");

            if (model.Previous != null)
            {
                builder.OpenElement(2, "div");
                // mr-2 is added only when no next button follows, giving the lone previous button
                // spacing at the strip's right edge.
                builder.AddAttribute(3, "class", "d-flex align-items-center " + (model.Next == null ? "mr-2" : ""));
                builder.OpenElement(4, "button");
                builder.AddAttribute(5, "class", "btn prev");
                // The previous neighbour is passed as the callback argument, which lets the parent
                // navigate without another lookup.
                builder.AddAttribute(6, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.OnPreviousClicked.InvokeAsync(model.Previous)));
                builder.AddMarkupContent(7, "<i class=\"fa-solid fa-chevron-left mr-1\"></i>");
                builder.OpenElement(8, "span");
                builder.AddContent(9, this.UseAlternativePerigrafi ? model.Previous.PerigrafiAlternative : model.Previous.Perigrafi);
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Shown only between two neighbours, for example CurrentViewing 3 and TotalLength 10
            // render "3 / 10". At the first or last record only the single button appears.
            if (model.Previous != null && model.Next != null)
            {
                builder.AddMarkupContent(10, "<span class=\"divider mx-2\">|</span>\r\n            ");
                builder.OpenElement(11, "span");
                builder.AddContent(12, model.CurrentViewing);
                builder.AddContent(13, " / ");
                builder.AddContent(14, model.TotalLength);
                builder.CloseElement();
                builder.AddMarkupContent(15, "\r\n            ");
                builder.AddMarkupContent(16, "<span class=\"divider mx-2\">|</span>");
            }

            if (model.Next != null)
            {
                builder.OpenElement(17, "div");
                // Mirror of the previous side: ml-2 is added only when this button stands alone.
                builder.AddAttribute(18, "class", "d-flex align-items-center " + (model.Previous == null ? "ml-2" : ""));
                builder.OpenElement(19, "button");
                builder.AddAttribute(20, "class", "btn next");
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => this.OnNextClicked.InvokeAsync(model.Next)));
                builder.OpenElement(22, "span");
                builder.AddContent(23, this.UseAlternativePerigrafi ? model.Next.PerigrafiAlternative : model.Next.Perigrafi);
                builder.CloseElement();
                builder.AddMarkupContent(24, "<i class=\"fa-solid fa-chevron-right ml-1\"></i>");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }

        // Emitted outside the null check, so the styles are present even when there is no model.
        builder.AddMarkupContent(25, Styles);
    }
}
