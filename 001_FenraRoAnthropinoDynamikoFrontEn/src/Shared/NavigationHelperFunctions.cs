using Microsoft.JSInterop;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;

/// <summary>
/// Opens addresses in a new browser tab; set once with the page's JS runtime.
/// </summary>
public static class NavigationHelperFunctions
{
    public static IJSRuntime JSRuntime { get; set; }

    public static async Task OpenInNewTab(string url)
    {
        if (JSRuntime != null) await JSRuntime.InvokeVoidAsync("open", url, "_blank");
    }
}
