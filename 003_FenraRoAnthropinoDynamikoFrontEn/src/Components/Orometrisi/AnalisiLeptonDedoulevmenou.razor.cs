/*
 * Renders one label-and-value row: the Label text in a label of width LabelWidth, then a colon,
 * then the Lepta value formatted by DateTimeHelper.MinutesToTimeFormat, right-aligned in a span
 * that carries the caller's Class.
 */
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class AnalisiLeptonDedoulevmenou : ComponentBase
    {
        [Parameter] public string Label { get; set; }
        [Parameter] public string LabelWidth { get; set; }
        [Parameter] public int Lepta { get; set; }
        [Parameter] public string Class { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "d-flex align-items-baseline");

            builder.OpenElement(2, "label");
            // LabelWidth is joined raw into the inline style, so it must carry its own CSS unit:
            // "120px" gives "width:120px", and a null value leaves "width:" with no width.
            builder.AddAttribute(3, "style", "width:" + LabelWidth);
            builder.AddContent(4, Label);
            builder.CloseElement();
            builder.AddMarkupContent(5, "<label>:</label>");

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "ml-1 d-flex align-items-baseline justify-content-end flex-grow-1");

            // The three boolean flags go to the helper unchanged, and the helper decides what they
            // select.
            var formattedTime = DateTimeHelper.MinutesToTimeFormat(Lepta, true, true, false);
            builder.OpenElement(8, "span");
            // Class is placed before " text-right" by string concatenation, so a null Class leaves
            // only " text-right".
            builder.AddAttribute(9, "class", Class + " text-right");
            // When the helper returns empty or whitespace text, a minus icon is shown so the value
            // cell is never blank.
            if (!string.IsNullOrWhiteSpace(formattedTime))
            {
                builder.AddContent(10, formattedTime);
            }
            else
            {
                builder.AddMarkupContent(11, "<i class=\"fas fa-minus\"></i>");
            }
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
