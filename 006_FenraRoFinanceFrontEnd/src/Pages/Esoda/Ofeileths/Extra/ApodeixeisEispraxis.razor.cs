/*
 * A page shown inside MainLayout whose whole render tree is one fixed heading reading
 * ApodeixeisEispraxis; nothing is injected, loaded or held as state.
 */
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.Core.Abstractions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;

[Layout(typeof(MainLayout))]
public class ApodeixeisEispraxis : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<h3>ApodeixeisEispraxis</h3>");
    }
}
