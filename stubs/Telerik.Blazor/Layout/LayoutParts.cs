// Stand-in for Telerik UI for Blazor, written from this project's callers.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>What a tooltip template gets: the title of the element it shows for.</summary>
    public class TooltipTemplateContext
    {
        public string Title { get; set; }
    }

    public class TelerikLoader : ComponentBase
    {
        [Parameter] public LoaderType Type { get; set; }
        [Parameter] public string ThemeColor { get; set; }
        [Parameter] public string Size { get; set; }
        [Parameter] public string Class { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Type is ignored here, so every loader draws the same spinner-grow shape. Telerik's
            // TelerikLoader draws a different animation for each LoaderType.
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", $"k-loader k-loader-{Size} spinner-grow text-{ThemeColor?.ToLowerInvariant() ?? "primary"} {Class}");
            builder.AddAttribute(2, "role", "status");
            builder.CloseElement();
        }
    }

    /// <summary>Covers its area with an overlay and a loader while Visible.</summary>
    public class TelerikLoaderContainer : ComponentBase
    {
        [Parameter] public bool Visible { get; set; } = true;
        [Parameter] public string Text { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string OverlayThemeColor { get; set; }
        [Parameter] public string Size { get; set; }
        [Parameter] public string ThemeColor { get; set; }
        [Parameter] public LoaderType LoaderType { get; set; }
        [Parameter] public LoaderPosition LoaderPosition { get; set; }
        [Parameter] public RenderFragment Template { get; set; }
        [Parameter(CaptureUnmatchedValues = true)] public Dictionary<string, object> AdditionalAttributes { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!Visible) return;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"k-loader-container k-loader-container-{Size} {Class}");
            builder.AddAttribute(2, "style", "position:absolute;inset:0;z-index:1030;display:flex;flex-direction:column;align-items:center;justify-content:center;background:" +
                (OverlayThemeColor == "dark" ? "rgba(0,0,0,.5)" : "rgba(255,255,255,.5)"));
            if (Template != null) builder.AddContent(3, Template);
            else
            {
                // LoaderType and LoaderPosition are never passed on or used here. Telerik's
                // container uses them for the loader's animation and its place beside Text.
                builder.OpenComponent<TelerikLoader>(4);
                builder.AddComponentParameter(5, nameof(TelerikLoader.Size), Size);
                builder.AddComponentParameter(6, nameof(TelerikLoader.ThemeColor), ThemeColor);
                builder.CloseComponent();
            }
            if (!string.IsNullOrEmpty(Text))
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "k-loader-container-label");
                builder.AddContent(9, Text);
                builder.CloseElement();
            }
            builder.CloseElement();
        }
    }

    public class TelerikCard : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public string Class { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"k-card card {Class}");
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    public class CardHeader : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-card-header card-header");
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    public class CardBody : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "k-card-body card-body");
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    public class TelerikBadge : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public string ThemeColor { get; set; }
        [Parameter] public string Shape { get; set; }
        [Parameter] public string Size { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "span");
            builder.AddAttribute(1, "class", $"k-badge badge badge-{ThemeColor} k-badge-{Shape} k-badge-{Size}");
            builder.AddContent(2, ChildContent);
            builder.CloseElement();
        }
    }

    /// <summary>Shows and hides its content with ToggleAsync.</summary>
    public class TelerikAnimationContainer : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        [Parameter] public string Class { get; set; }
        [Parameter] public string Width { get; set; }
        [Parameter] public string Height { get; set; }

        private bool shown;

        public Task ToggleAsync()
        {
            // Flips visibility at once with no animation, unlike Telerik's container, which
            // animates its content in and out.
            shown = !shown;
            StateHasChanged();
            return Task.CompletedTask;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!shown) return;
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", $"k-animation-container {Class}");
            builder.AddAttribute(2, "style", $"position:absolute;z-index:1050;background:#fff;overflow:auto;width:{Width};height:{Height}");
            builder.AddContent(3, ChildContent);
            builder.CloseElement();
        }
    }
}
