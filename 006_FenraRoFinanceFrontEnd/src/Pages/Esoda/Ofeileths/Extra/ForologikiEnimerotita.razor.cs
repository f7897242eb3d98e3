using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra;

/// <summary>
/// A debtor tab that is not open yet (its menu entry is disabled): a heading with the class name,
/// as AnagkastikaMetraEispraksis renders.
/// </summary>
[Layout(typeof(MainLayout))]
public class ForologikiEnimerotita : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.AddMarkupContent(0, "<h3>ForologikiEnimerotita</h3>");
    }
}
