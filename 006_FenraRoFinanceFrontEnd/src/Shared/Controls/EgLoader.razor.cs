/*
 * Loading indicator that renders nothing unless IsLoading is true. While loading, it shows a
 * Telerik loader container at the top position with custom ellipsis markup as its Template and a
 * message text. As a detection-strategy component it re-renders only when its parameters are set,
 * so it follows each IsLoading update from the parent.
 */
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class EgLoader : AbstractDetectionStrategyComponent
    {
        [Parameter]
        public bool IsLoading { get; set; }
        [Parameter]
        public bool UseOverlay { get; set; } = true;
        /// <summary>
        /// UseOverlay defaults to true, which gives the dark overlay; false sets the overlay theme
        /// to none.
        /// </summary>
        public string OverlayColor => UseOverlay == true ? "dark" : "none";
        [Parameter]
        public string LoadingMessage { get; set; }
        [Parameter]
        public string LoaderSize { get; set; } = "lg";
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            if (IsLoading)
            {
                __builder.OpenComponent<TelerikLoaderContainer>(0);
                __builder.AddComponentParameter(1, "Size", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck("md"));
                __builder.AddComponentParameter(2, "ThemeColor", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck("primary"));
                __builder.AddComponentParameter(3, "OverlayThemeColor", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(OverlayColor));
                // Visible mirrors IsLoading, which is always true inside this branch.
                __builder.AddComponentParameter(4, "Visible", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(IsLoading));
                __builder.AddComponentParameter(5, "Class", "eg-loader");
                __builder.AddComponentParameter(6, "LoaderPosition", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(global::Telerik.Blazor.Components.LoaderPosition.Top));
                // A null, empty or whitespace LoadingMessage falls back to the default text.
                __builder.AddComponentParameter(7, "Text", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck((string.IsNullOrWhiteSpace(LoadingMessage) ? "Φόρτωση δεδομένων..." : LoadingMessage)));
                __builder.AddComponentParameter(8, "LoaderType", global::Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck(global::Telerik.Blazor.Components.LoaderType.Pulsing));
                __builder.AddAttribute(9, "Template", (RenderFragment)((RenderTreeBuilder __builder2) =>
                {
                    __builder2.AddMarkupContent(10, "<div class=\"lds-ellipsis\"><div></div><div></div><div></div><div></div></div>");
                }
        ));
                __builder.CloseComponent();
            }
        }
    }
}
