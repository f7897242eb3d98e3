/*
 * Renders the kiosk home tiles as links: new leave request, leave list, limits and balances, and
 * electronic clock-in. The limits tile appears only when ErgazomenosId has a value. Without one,
 * that spot shows a notice that the user has no linked employee and cannot make a new request.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;

[Layout(typeof(LayoutChooser))]
public class HomeNeaAitisiKiosk : ComponentBase
{
    [Parameter]
    public int? ErgazomenosId { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The trailing 0 in the route opens the request page with id 0.
        builder.AddMarkupContent(0, "<a href=\"/Adeiologio/AitisiAdeias/0\" class=\"ahk-btn\"><i class=\"fas fa-umbrella-beach\"></i>\r\n    <span>ΝΕΑ ΑΙΤΗΣΗ ΑΔΕΙΑΣ</span></a>\r\n");
        builder.AddMarkupContent(1, "<a href=\"/Adeiologio\" class=\"ahk-btn\"><i class=\"far fa-list-alt\"></i>\r\n    <span>ΛΙΣΤΑ ΑΔΕΙΩΝ</span></a>");
        if (ErgazomenosId.HasValue)
        {
            builder.OpenElement(2, "a");
            // This path matches the route of OriaAdeionKiosk. ErgazomenosId always has a value
            // here, so the id is printed as a number.
            builder.AddAttribute(3, "href", $"/OriaKaiYpoloipaAdeionMou/{ErgazomenosId}");
            builder.AddAttribute(4, "class", "ahk-btn");
            builder.AddMarkupContent(5, "<i class=\"far fa-list-alt\"></i>\r\n        ");
            builder.AddMarkupContent(6, "<span>ΟΡΙΑ ΚΑΙ ΥΠΟΛΟΙΠΑ</span>");
            builder.CloseElement();
        }
        else
        {
            // This fixed markup takes the limits tile's place so the tile grid keeps the same
            // number of cells.
            builder.AddMarkupContent(7, "<div class=\"ahk-btn\"><p>Ο χρήστης δεν έχει συσχετισμένο Εργαζόμενο και δε μπορεί να κάνει νέα αίτηση αδείας!</p></div>");
        }
        // The extra "last" class marks the final tile, whichever branch rendered before it.
        builder.AddMarkupContent(8, "<a href=\"/webchtypimata\" class=\"ahk-btn last\"><i class=\"fas fa-rss\"></i>\r\n    <span>ΗΛΕΚΤΡΟΝΙΚΟ ΧΤΥΠΗΜΑ</span></a>");
    }
}
