/*
 * Performs a one-time redirect as it initializes, taking the first case that applies: start
 * sign-in and return to the current address, go to the given RedirectUrl, or go to a returnUrl
 * from the query string when it points inside the app.
 */
using System;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using NavigationManager = Microsoft.AspNetCore.Components.NavigationManager;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Auth;


[Route("/RedirectTo")]
public class RedirectTo : ComponentBase
{
    [Parameter]
    public bool RedirectToLogin { get; set; }

    [Parameter]
    public string RedirectUrl { get; set; }

    [Inject]
    public HostAuthenticationStateProvider HostAuthenticationStateProvider { get; set; }

    [Inject]
    private NavigationManager Navigation { get; set; }

    protected override void OnInitialized()
    {
        if (RedirectToLogin)
        {
            HostAuthenticationStateProvider.SignIn(Navigation.Uri);
        }
        else if (!string.IsNullOrEmpty(RedirectUrl))
        {
            Navigation.NavigateTo(RedirectUrl);
        }
        // see if the original target URL is in the query
        else if (Navigation.TryGetQueryString<string>("returnUrl", out var url) && IsLocalUrl(url))
        {
            Navigation.NavigateTo(url);
        }
    }

    /// <summary>
    /// Resolves url against the app's base address, so a relative "x" becomes a full address under
    /// it; an absolute address on another host fails the case-insensitive prefix check and is
    /// refused.
    /// </summary>
    private bool IsLocalUrl(string url)
    {
        return url != null
            && Uri.TryCreate(new Uri(Navigation.BaseUri), url, out var target)
            && target.AbsoluteUri.StartsWith(Navigation.BaseUri, StringComparison.OrdinalIgnoreCase);
    }
}
