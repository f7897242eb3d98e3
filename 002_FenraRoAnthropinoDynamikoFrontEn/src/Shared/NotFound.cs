/*
 * Page at /NotFound, shown inside EmptyLayout, that renders a fixed 404 image, heading,
 * placeholder paragraph and a link back to the root.
 */
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

[Layout(typeof(EmptyLayout))]
[Route("/NotFound")]
public class NotFound : ComponentBase
{
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // One static markup block at sequence 0. Keep it valid HTML, with quotes doubled inside
        // the verbatim string.
        __builder
            .AddMarkupContent(0, @"<div class=""col-sm-12 text-center""><img src=""/_content/FenraRo.AnthropinoDynamiko.FrontEnd/img/error-404.png"" alt class=""img-fluid error-img mt-2"" height=""300"" width=""500"">
    <h1 class=""text-white mt-4"">404 - Page Not Found!</h1>
    <div class=""w-75 error-text mx-auto mt-4""><p class=""text-white"">
            ....
        </p></div>
    <button class=""btn btn-primary btn-lg mt-3""><a href=""/"" class=""text-decoration-none text-white"">
            Επιστροφή στην Αρχική
        </a></button></div>");
    }
}
