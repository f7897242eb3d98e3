/*
 * Shows any object as a heading with its runtime type name, followed by its Newtonsoft indented
 * JSON in a pre block coloured by a text-* class. A null Input renders the word NULL in that same
 * class instead.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public class PrintJson : ComponentBase
{
    [Parameter]
    public object? Input { get; set; }

    [Parameter]
    public string? TextColor { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // For example, TextColor "danger" gives "text-danger", while null or blank falls back to
        // "text-dark".
        var textClass = "text-" + (string.IsNullOrWhiteSpace(this.TextColor) ? "dark" : this.TextColor);

        if (this.Input != null)
        {
            builder.OpenElement(0, "h5");
            // Type.Name has no namespace, and generic types show their arity suffix, such as
            // List`1.
            builder.AddContent(1, this.Input.GetType().Name);
            builder.CloseElement();
            builder.AddMarkupContent(2, "\r\n    ");
            builder.OpenElement(3, "pre");
            builder.AddAttribute(4, "class", textClass);
            // AddContent HTML-encodes the text, so the JSON appears literally rather than as
            // markup.
            builder.AddContent(5, JsonConvert.SerializeObject(this.Input, Formatting.Indented));
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(6, "pre");
            builder.AddAttribute(7, "class", textClass);
            builder.AddContent(8, "NULL");
            builder.CloseElement();
        }
    }
}
