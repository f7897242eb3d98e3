/*
 * Routable Ergodotis detail page under /m/Diaxeirisi/Ergodotis, rendered in the layout
 * LayoutChooser selects.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Ergodotis
{
    [Layout(typeof(LayoutChooser))]
    [Route("/m/Diaxeirisi/Ergodotis/{ErgodotisId:int}")]
    public partial class ErgodotisDetail
    {
        /// <summary>
        /// Filled from the int-constrained route segment.
        /// </summary>
        [Parameter] public int ErgodotisId { get; set; }
    }
}
