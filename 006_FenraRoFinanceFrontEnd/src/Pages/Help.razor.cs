/*
 * Renders the authorised /help page by hand with a RenderTreeBuilder. It sets the page title
 * through the Head Title component, then emits one static markup block. That block is a card with
 * a heading, a short paragraph and one link that opens in a new tab.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Finance.FrontEnd.Pages;

[Authorize]
[Layout(typeof(FenraRo.Finance.FrontEnd.Shared.Layouts.MainLayout))]
[Route("/help")]
public class Help : ComponentBase
{
    /// <summary>
    /// Formatted once, when the component is created, as day/month/year from local time.
    /// </summary>
    private string Today = DateTime.Now.ToString("dd/MM/yyyy");

    /// <summary>
    /// The sequence numbers 0 to 3 must stay fixed for each call site, because the renderer diffs
    /// frames by these numbers. New frames therefore need numbers that are not already used.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<Microsoft.AspNetCore.Components.Web.Extensions.Head.Title>(0);
        builder.AddAttribute(1, "value", "Αρχική - Οικονομική");
        builder.CloseComponent();
        builder.AddMarkupContent(2, "\r\n\r\n");
        builder.AddMarkupContent(3,
            "<div class=\"card mb-0\">" +
                "<div class=\"card-header bg-primary text-white py-1 d-flex flex-row align-items-center\">" +
                    "<h4 class=\"card-title py-1 my-auto\"><i class=\"fa-solid fa-ellipsis-vertical\"></i> Βοήθεια</h4>" +
                "</div>\r\n    " +
                "<div class=\"card-body px-1\">" +
                    "<p>\r\n            Η παρακάτω λίστα περιέχει πληροφορίες για την χρήση της εφαρμογής καθώς και ενημερώσεις για\r\n            τις αλλαγές της κάθε έκδοσης.\r\n        </p>\r\n        " +
                    "<ul class=\"list-group\">" +
                        "<li class=\"list-group-item cursor-pointer\">" +
                            "<a href=\"https://console.vendor.example/PublicProductsSimple/ProductVersions/12869FA4-3DA0-4FC3-B7A2-F276DD80883D\" target=\"_blank\"><i class=\"fas fa-info-circle\"></i> Εκδόσεις\r\n                </a>" +
                        "</li>" +
                    "</ul>" +
                "</div>" +
            "</div>");
    }
}
