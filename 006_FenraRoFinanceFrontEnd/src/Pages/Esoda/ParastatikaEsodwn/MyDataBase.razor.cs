/*
 * Renders a myData panel with a logo, a disabled text box showing the Mark value and a send
 * button, all built by hand in BuildRenderTree. Clicking the button only forwards to the
 * OnSendToMydata callback supplied by the parent, which is expected to do the sending and pass
 * back a Mark.
 */
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.ParastatikaEsodwn;

using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

[Layout(typeof(MainLayout))]
public class MyDataBase : ComponentBase {
    [Parameter]
    public EventCallback OnSendToMydata { get; set; }

    [Parameter]
    public long? Mark { get; set; }

    /// <summary>
    /// Sequence numbers are fixed literals so Blazor's diffing can match frames between renders;
    /// keep each one unique and in order when editing.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder) {
        builder.AddMarkupContent(0, "<img src=\"img/my_data_slider_logo.svg\" style=\"height:40px\">\r\n");

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row");

        // Registration mark column
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-12 col-md-8");
        builder.AddMarkupContent(5, "<label for=\"mark\">Μ.ΑΡ.Κ.</label>\r\n        ");
        builder.OpenElement(6, "input");
        builder.AddAttribute(7, "value", this.Mark);
        builder.AddAttribute(8, "type", "text");
        builder.AddAttribute(9, "name", "mark");
        builder.AddAttribute(10, "id", "mark");
        builder.AddAttribute(11, "autocomplete", "off");
        // The box is always disabled, so it only displays Mark and never edits it.
        builder.AddAttribute(12, "disabled", true);
        builder.CloseElement();
        builder.CloseElement();

        builder.AddMarkupContent(13, "\r\n    ");

        // Submit column
        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "col-12 col-md-4 text-right");
        builder.OpenElement(16, "button");
        builder.AddAttribute(17, "title", "Διαβίβαση");
        builder.AddAttribute(18, "class", "btn btn-primary btn-sm waves-effect");
        // The button is enabled only while Mark is null; once the parent sets, for example, Mark =
        // 123, sending is blocked.
        builder.AddAttribute(19, "disabled", this.Mark.HasValue);
        builder.AddAttribute(20, "onclick", EventCallback.Factory.Create(this, this.SendToMydata));
        builder.AddMarkupContent(21, "\r\n            Διαβίβαση\r\n        ");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// With no delegate bound by the parent, this completes without doing anything.
    /// </summary>
    public async Task SendToMydata() {
        await this.OnSendToMydata.InvokeAsync();
    }
}
