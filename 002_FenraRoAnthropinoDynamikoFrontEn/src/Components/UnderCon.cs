/*
 * Serves an authorized placeholder page at /undercon: a full-width card with an icon, a title of
 * dots and an empty body, inside the shared layout chooser.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Components;
[Route("/undercon")]
[Authorize]
[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public class UnderCon : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The whole page is one static markup block, so re-renders have nothing to diff.
        builder.AddMarkupContent(0, "<div class=\"col-xl-12 col-lg-12\"><div class=\"card\"><div class=\"card-header\"><i class=\"fas fa-link font-large-1 float-left mr-2\"></i>\r\n            <h4 class=\"card-title\">....</h4></div>\r\n        <div class=\"card-body\"></div></div></div>");
    }
}
