using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.EkptoseisForou
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Diaxeirisi/EkptoseisForon")]
    public partial class EkptoseisForon: ComponentBase
    {
    }
}
