/*
 * Shows any object for inspection: its runtime type name as a heading, then its indented JSON
 * inside a pre element tinted by a text-color class; a null input renders only the word NULL.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using System.Text.Json;

namespace FenraRo.Blazor.NorlaVex.Components
{
    public class PrintJson : ComponentBase
    {
        [Parameter]
        public object Input { get; set; }

        [Parameter]
        public string TextColor { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // TextColor "primary" yields "text-primary"; a null or blank value falls back to
            // "text-dark".
            var colorClass = "text-" + (string.IsNullOrWhiteSpace(TextColor) ? "dark" : TextColor);

            if (Input is null)
            {
                builder.OpenElement(6, "pre");
                builder.AddAttribute(7, "class", colorClass);
                builder.AddContent(8, "NULL");
                builder.CloseElement();
                return;
            }

            builder.OpenElement(0, "h5");
            builder.AddContent(1, Input.GetType().Name);
            builder.CloseElement();
            builder.AddMarkupContent(2, "\r\n    ");
            builder.OpenElement(3, "pre");
            builder.AddAttribute(4, "class", colorClass);
            var options = new JsonSerializerOptions { WriteIndented = true };
            // Serializing through object makes the serializer write the runtime type's properties
            // rather than treating the input as a bare object.
            builder.AddContent(5, JsonSerializer.Serialize<object>(Input, options));
            builder.CloseElement();
        }
    }
}
