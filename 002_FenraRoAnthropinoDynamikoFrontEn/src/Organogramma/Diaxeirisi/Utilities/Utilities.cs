/*
 * A routable admin page that sets the browser title through PageTitle and then renders the
 * UtilitiesOrganogrammatos card, which holds the actual utility actions.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Utilities
{
    /// <summary>
    /// The route is restricted by role to Diacheiristis users, and the page uses MainLayout like
    /// its child components.
    /// </summary>
    [Authorize(Roles = "Diacheiristis")]
    [Route("/Diaxeirisi/UtilitiesOrganogramma")]
    [Layout(typeof(MainLayout))]
    public class Utilities : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Λειτουργίες");
            }));
            builder.CloseComponent();

            builder.OpenComponent<UtilitiesOrganogrammatos>(3);
            builder.CloseComponent();
        }
    }
}
