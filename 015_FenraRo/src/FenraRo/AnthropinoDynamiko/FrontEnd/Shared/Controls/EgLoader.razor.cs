/*
 * Shows a Telerik loader container with a pulsing indicator while IsLoading is true and renders
 * nothing otherwise. It derives from AbstractDetectionStrategyComponent rather than ComponentBase.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class EgLoader : AbstractDetectionStrategyComponent
    {
        [Parameter]
        public bool IsLoading { get; set; }

        [Parameter]
        public string LoadingMessage { get; set; }

        [Parameter]
        public bool UseOverlay { get; set; } = true;

        [Parameter]
        public string LoaderSize { get; set; } = "lg";

        /// <summary>
        /// Maps UseOverlay to the container's overlay theme colour: true gives "light", false gives
        /// "none".
        /// </summary>
        public string OverlayColor {
            get {
                return UseOverlay ? "light" : "none";
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Because the container exists only while loading, its Visible attribute is always
            // passed as true; hiding is done by removing the container.
            if (IsLoading)
            {
                builder.OpenComponent<TelerikLoaderContainer>(0);
                builder.AddAttribute(1, "OverlayThemeColor", OverlayColor);
                builder.AddAttribute(2, "Visible", IsLoading);
                builder.AddAttribute(3, "Text", LoadingMessage);
                builder.AddAttribute(4, "Size", LoaderSize);
                builder.AddAttribute(5, "Class", "w-100 bg-transparent text-primary");
                // The template replaces the container's default indicator, and LoaderSize sizes
                // both the container and the indicator.
                builder.AddAttribute(6, "Template", (RenderFragment)(templateBuilder =>
                {
                    templateBuilder.OpenComponent<TelerikLoader>(7);
                    templateBuilder.AddAttribute(8, "Type", LoaderType.Pulsing);
                    templateBuilder.AddAttribute(9, "Size", LoaderSize);
                    templateBuilder.AddAttribute(10, "ThemeColor", "info");
                    templateBuilder.AddAttribute(11, "Class", "p-1");
                    templateBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }
    }
}
