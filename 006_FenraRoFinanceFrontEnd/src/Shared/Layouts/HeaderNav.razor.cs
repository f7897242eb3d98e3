/*
 * Declares the services injected into the header navigation component: TaldevelUiService,
 * JavaScript interop, the host authentication state provider and the navigation manager.
 */
using FenraRo.Finance.FrontEnd.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using System.Runtime.CompilerServices;

namespace FenraRo.Finance.FrontEnd.Shared.Layouts;

public partial class HeaderNav
{
    [Inject] private TaldevelUiService TaldevelUiService { get; set; }
    [Inject] private IJSRuntime JsInterop { get; set; }
    [Inject] private HostAuthenticationStateProvider hostAuthenticationStateProvider { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
}
