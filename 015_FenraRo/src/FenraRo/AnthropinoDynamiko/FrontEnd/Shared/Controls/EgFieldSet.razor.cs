/*
 * Wraps Content in a bordered, rounded fieldset with an optional legend that holds Label and,
 * beside it, ActionsTemplate.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls
{
    public class EgFieldSet : ComponentBase
    {
        [Parameter]
        public string Label { get; set;}

        [Parameter]
        public string Class { get; set; }

        [Parameter]
        public RenderFragment Content { get; set; }

        [Parameter]
        public RenderFragment ActionsTemplate { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "fieldset");
            // Class is appended after the fixed classes; when it is null the string ends in a
            // trailing space.
            builder.AddAttribute(1, "class", "border rounded p-1 px-2 " + Class);

            // A blank Label drops the whole legend, so ActionsTemplate is not shown either.
            if (!string.IsNullOrWhiteSpace(Label))
            {
                builder.OpenElement(2, "legend");
                builder.AddAttribute(3, "class", "w-auto mb-0");
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "d-flex align-items-center px-2");
                builder.OpenElement(6, "label");
                builder.AddAttribute(7, "style", "font-size:1.1rem;font-weight:500;");
                builder.AddAttribute(8, "class", "text-primary text-uppercase mb-0");
                builder.AddContent(9, Label);
                builder.CloseElement();

                if (ActionsTemplate != null)
                {
                    builder.OpenElement(10, "div");
                    builder.AddAttribute(11, "class", "ml-2");
                    // The template sits in the legend's flex row, spaced left of the label.
                    builder.AddContent(12, ActionsTemplate);
                    builder.CloseElement();
                }

                builder.CloseElement();
                builder.CloseElement();
            }

            // Content follows the legend inside the fieldset; a null Content adds nothing.
            builder.AddContent(13, Content);
            builder.CloseElement();
        }
    }
}
