/*
 * Gives Blazor the signed-in user by asking the back end and turning its reply into a
 * ClaimsPrincipal. The first GetAuthenticationStateAsync call fetches and caches that principal,
 * and later calls reuse it. SignIn and SignOut do a full page load to the back end's login or
 * logout path, passing a return URL.
 */
using System.Net.Http.Json;
using System.Security.Claims;
using FenraRo.Finance.Core.Abstractions.Xristes;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;

namespace FenraRo.Finance.FrontEnd.Services;

/// <summary>
/// The signed-in user as the back end reports it on api/account/user. Sign-in and sign-out leave
/// the app (forceLoad), so the back end's cookie decides who is signed in after the reload.
/// </summary>
public class HostAuthenticationStateProvider : AuthenticationStateProvider
{
    private const string LogInPath = "api/account/login";
    private const string LogOutPath = "api/account/logout";
    private const string UserPath = "api/account/user";

    private readonly NavigationManager _navigation;
    private readonly HttpClient _client;
    private ClaimsPrincipal _cachedUser;

    public HostAuthenticationStateProvider(NavigationManager navigation, HttpClient client)
    {
        _navigation = navigation;
        _client = client;
    }

    public override async Task<AuthenticationState> GetAuthenticationStateAsync()
    {
        // An anonymous principal is non-null and is cached too, so it is not fetched again until
        // SignOut clears it or the page reloads.
        _cachedUser ??= await FetchUser();
        return new AuthenticationState(_cachedUser);
    }

    public void SignIn(string returnUrl)
    {
        // A null returnUrl falls back to the app's base URI; escaping keeps its own query from
        // merging into the login query.
        var encodedReturnUrl = Uri.EscapeDataString(returnUrl ?? _navigation.BaseUri);
        _navigation.NavigateTo($"{LogInPath}?returnUrl={encodedReturnUrl}", forceLoad: true);
    }

    public void SignOut()
    {
        _cachedUser = null;
        _navigation.NavigateTo($"{LogOutPath}?returnUrl={Uri.EscapeDataString(_navigation.BaseUri)}", forceLoad: true);
    }

    /// <summary>
    /// An unreachable back end counts as nobody signed in.
    /// </summary>
    private async Task<ClaimsPrincipal> FetchUser()
    {
        UserInfo user;
        try
        {
            user = await _client.GetFromJsonAsync<UserInfo>(UserPath);
        }
        catch (HttpRequestException ex)
        {
            Console.WriteLine("Request failed: " + ex.Message);
            // An identity with no authentication type reports IsAuthenticated false, so this
            // principal counts as signed out.
            return new ClaimsPrincipal(new ClaimsIdentity());
        }

        if (user == null || !user.IsAuthenticated)
        {
            return new ClaimsPrincipal(new ClaimsIdentity());
        }

        var claims = (user.Claims ?? new List<ClaimValue>()).Select(c => new Claim(c.Type, c.Value));
        // The "Cookies" authentication type makes the identity authenticated; the back end's name
        // and role claim types decide which claims Identity.Name and IsInRole read.
        return new ClaimsPrincipal(new ClaimsIdentity(claims, "Cookies", user.NameClaimType, user.RoleClaimType));
    }
}
