/*
 * Renders a Bootstrap-styled button that shows ButtonText followed by either one icon or two
 * stacked Font Awesome icons, and forwards clicks to OnClickButton. With the defaults it is an
 * upper-case primary button with a floppy-disk icon.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class EgButton : ComponentBase
    {
        [Parameter]
        public EventCallback OnClickButton { get; set; }

        [Parameter]
        public string ButtonText { get; set; } = "Αποθήκευση";

        [Parameter]
        public string IconClass { get; set; } = "fa-regular fa-floppy-disk";

        /// <summary>
        /// When non-empty, the icon area switches to a stacked pair and IconMargin is no longer
        /// applied.
        /// </summary>
        [Parameter]
        public string SecondIconClass { get; set;} = "";

        [Parameter]
        public string IconMargin { get; set; } = "ml-2";

        [Parameter]
        public string ButtonClass { get; set; } = "btn-primary";

        [Parameter]
        public bool UpperCase { get; set; } = true;

        [Parameter]
        public bool Disabled { get; set; } = false;

        [Parameter]
        public string CustomStyle { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "button");
            // With defaults this yields "btn-primary text-uppercase m-0 taldevel-btn btn". With
            // UpperCase false a double space is left, which the browser ignores.
            builder.AddAttribute(1, "class", ButtonClass + " " + (UpperCase ? "text-uppercase" : "") + " m-0 taldevel-btn btn");
            builder.AddAttribute(2, "style", CustomStyle);
            builder.AddAttribute(3, "type", "button");
            // A false value leaves the disabled attribute off the rendered button, since Blazor
            // omits boolean attributes set to false.
            builder.AddAttribute(4, "disabled", Disabled);
            // The click awaits the callback, which also re-renders the component that receives it;
            // with no handler attached nothing runs.
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnClickButton.InvokeAsync()));
            // The text comes before the icon, so the icons sit to its right.
            builder.AddContent(6, ButtonText);

            if (string.IsNullOrEmpty(SecondIconClass))
            {
                builder.OpenElement(7, "i");
                builder.AddAttribute(8, "class", IconClass + " " + IconMargin);
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(9, "span");
                builder.AddAttribute(10, "class", "fa-stack");
                builder.OpenElement(11, "i");
                // IconClass is the smaller 1x layer and SecondIconClass the 2x layer of the stack.
                builder.AddAttribute(12, "class", IconClass + " fa-stack-1x");
                builder.CloseElement();
                builder.AddMarkupContent(13, "\r\n            ");
                builder.OpenElement(14, "i");
                builder.AddAttribute(15, "class", SecondIconClass + " fa-stack-2x");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
        }
    }
}
