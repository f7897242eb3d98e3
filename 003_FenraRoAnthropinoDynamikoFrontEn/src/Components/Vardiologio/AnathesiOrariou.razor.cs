/*
 * Serves the /anathesi-orariou route with a component whose only output is one fixed block of
 * HTML: a centered image, a heading, a short message and a home link, shown inside the layout that
 * LayoutChooser provides.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio;

[Route("/anathesi-orariou")]
[Layout(typeof(LayoutChooser))]
public class AnathesiOrariou : ComponentBase
{
    /// <summary>
    /// The component has no parameters or state, so each render builds the same tree.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence number 0 is the only frame, and the string is inserted as raw markup rather
        // than escaped text.
        builder.AddMarkupContent(0,
            "<section id=\"maintenance\" class=\"full-height-vh\">" +
            "<div class=\"container-fluid\">" +
            "<div class=\"row full-height-vh\">" +
            "<div class=\"col-12 d-flex align-items-center justify-content-center\">" +
            "<div class=\"row\">" +
            "<div class=\"col-sm-12 text-center\">" +
            "<img src=\"/_content/FenraRo.AnthropinoDynamiko.FrontEnd/img/under-construction-hpw.png\" alt class=\"img-fluid maintenance-img mt-2\" height=\"300\" width=\"400\">\r\n                        " +
            "<h1 class=\"text-white mt-4\">Σύντομα κοντά σας!</h1>\r\n                        " +
            "<div class=\"w-75 mx-auto maintenance-text mt-3\"><p class=\"text-white\">\r\n                                Μαζική Ανάθεση Ωραρίου. \r\n                            </p></div>\r\n                        " +
            "<button class=\"btn btn-primary btn-lg mt-4\"><a href=\"/\" class=\"text-decoration-none text-white\">\r\n                                Back\r\n                                To Home\r\n                            </a></button>" +
            "</div></div></div></div></div></section>");
    }
}
