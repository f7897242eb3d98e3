/*
 * Renders a static 404 page at /NotFound inside EmptyLayout. It has no state, injected services or
 * Authorize attribute, so any visitor can reach it.
 */
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages;

[Route("/NotFound")]
[Layout(typeof(EmptyLayout))]
public class NotFound : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // The page is a single static markup frame. The link inside the button takes the user back
        // to the root page.
        __builder.AddMarkupContent(0, "<div class=\"col-sm-12 text-center\"><img src=\"/img/error-404.png\" alt class=\"img-fluid error-img mt-2\" height=\"300\" width=\"500\">\r\n    <h1 class=\"text-white mt-4\">404 - Page Not Found!</h1>\r\n    <div class=\"w-75 error-text mx-auto mt-4\"><p class=\"text-white\">\r\n            ....\r\n        </p></div>\r\n    <button class=\"btn btn-primary btn-lg mt-3\"><a href=\"/\" class=\"text-decoration-none text-white\">\r\n            Επιστροφή στην Αρχική\r\n        </a></button></div>");
    }
}
