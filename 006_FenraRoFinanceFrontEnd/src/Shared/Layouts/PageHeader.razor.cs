/*
 * Sets the browser page title through a JavaScript interop call when the component initializes
 * with a non-empty Header, and sets the title to an empty string when the component is disposed.
 */
using FenraRo.Core.Extensions;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;

namespace FenraRo.Finance.FrontEnd.Shared.Layouts;

public class PageHeader : ComponentBase, IAsyncDisposable
{
    [Inject]
    IJSRuntime JSRuntime { get; set; }
    [Parameter]
    public string Header { get; set; } = "  ";

    protected override async Task OnInitializedAsync()
    {
        if (Header != null && !Header.IsNullOrEmpty())
        {
            await JSRuntime.InvokeVoidAsync("taldevelBlazor.changePageTitle", Header);
        }
    }

    public async ValueTask DisposeAsync()
    {
        await JSRuntime.InvokeVoidAsync("taldevelBlazor.changePageTitle", "");
    }
}
