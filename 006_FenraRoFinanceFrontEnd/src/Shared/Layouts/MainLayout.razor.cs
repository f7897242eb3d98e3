/*
 * Re-renders the layout when AppStateSrv signals an allowed-user change, subscribing on
 * initialization and unsubscribing in Dispose.
 */
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Layouts;

public partial class MainLayout
{
    protected override void OnInitialized()
    {
        AppStateSrv.OnIsUserAllowedInTheAppChange += StateHasChanged;
    }

    public void Dispose()
    {
        AppStateSrv.OnIsUserAllowedInTheAppChange -= StateHasChanged;
    }
}
