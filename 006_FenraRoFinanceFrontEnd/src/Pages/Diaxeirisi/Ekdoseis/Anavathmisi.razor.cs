using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Diaxeirisi.Ekdoseis
{
    [Authorize]
    public partial class Anavathmisi : ComponentBase
    {
    }
}
