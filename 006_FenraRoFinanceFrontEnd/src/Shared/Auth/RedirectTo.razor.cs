/*
 * Performs the redirect that follows an authentication check. With RedirectToLogin set, it leaves
 * the app through a full page load to the backend's login endpoint, passing the current address as
 * returnUrl. Otherwise it navigates to the query's returnUrl when IsLocalUrl accepts it, and to
 * the app root when it does not.
 */
using FenraRo.Finance.FrontEnd.Extentions;
using FenraRo.Finance.FrontEnd.Services;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Auth;

[Route("/RedirectTo")]
public class RedirectTo : ComponentBase
{
    [Parameter] public bool RedirectToLogin { get; set; }
    [Inject] private NavigationManager Navigation { get; set; }
    [Inject] public BlazorAppOptions blazorAppOptions{get;set;}

    protected override void OnInitialized()
    {
        if (RedirectToLogin)
        {
            Console.WriteLine("Redirecting to login");
            var loginUrl = "api/account/login?returnUrl="+this.Navigation.Uri;
            var fullUrl = new Uri(blazorAppOptions.BackendUrl,loginUrl);
            Navigation.NavigateTo(fullUrl.ToString(), forceLoad:true);
        }
        else
        {
            if (Navigation.TryGetQueryString<string>("returnUrl", out var returnUrl) && IsLocalUrl(returnUrl))
            {
                Navigation.NavigateTo(returnUrl);
            }
            else
            {
                Navigation.NavigateTo("/", forceLoad:false,replace:false);
            }
        }
    }

    private bool IsLocalUrl(string url)
    {
        if (string.IsNullOrWhiteSpace(url))
        {
            return false;
        }

        var baseUri = new Uri(Navigation.BaseUri);
        return Uri.TryCreate(baseUri, url, out var target)
               && (target.Scheme == Uri.UriSchemeHttp || target.Scheme == Uri.UriSchemeHttps)
               && baseUri.IsBaseOf(target);
    }
}
