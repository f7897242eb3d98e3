/*
 * A routed page at /Diaxeirisi/KlimakesForon that shows a Telerik tab strip with two tabs. The
 * first tab holds KlimakesForouList and the second holds KlimakesEisforasAlilegiisList. The page
 * passes them no parameters, so each list loads and groups its own data through its injected
 * KlimakesForouHttpService.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.KlimakesForou;

[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/KlimakesForon")]
public class KlimakesForon : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        #pragma warning disable BL0005

        __builder.OpenComponent<Telerik.Blazor.Components.TelerikTabStrip>(0);
        // The tab strip's content is a RenderFragment with its own builder, and each tab's body is
        // nested the same way one level deeper.
        __builder.AddAttribute(1, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment) (__builder2 =>
        {
            __builder2.OpenComponent<Telerik.Blazor.Components.TabStripTab>(2);
            __builder2.AddAttribute(3, "Title", "Κλίμακες Φόρου");
            __builder2.AddAttribute(4, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment) (__builder3 =>
            {
                // No attributes are set, so the list depends only on injection and its own
                // initialization.
                __builder3.OpenComponent<KlimakesForouList>(5);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(6, "\r\n    ");
            __builder2.OpenComponent<Telerik.Blazor.Components.TabStripTab>(7);
            __builder2.AddAttribute(8, "Title", "Κλίμακες Εισφοράς Αλληλεγγύης");
            __builder2.AddAttribute(9, "ChildContent", (Microsoft.AspNetCore.Components.RenderFragment) (__builder3 =>
            {
                __builder3.OpenComponent<KlimakesEisforasAlilegiisList>(10);
                __builder3.CloseComponent();
            }
            ));
            __builder2.CloseComponent();
        }
        ));
        __builder.CloseComponent();

        #pragma warning restore BL0005
    }
}
