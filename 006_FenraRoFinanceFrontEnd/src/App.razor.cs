/*
 * Reads the authentication state at startup and, for a signed-in user, stores in the shared app
 * state whether any of their roles is in an allowed set. For an anonymous user it subscribes to
 * authentication changes instead; that handler only logs the new user's name. Dispose removes the
 * subscription.
 */
using System.Security.Claims;
using FenraRo.Blazor.NorlaVex.Extensions;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;

namespace FenraRo.Finance.FrontEnd;

public partial class App : IDisposable
{
    [Inject]
    public ILogger<App> Logger { get; set; } = default!;

    [Inject]
    public CrudHttpClient HttpClient { get; set; } = default!;

    [Inject]
    public AuthenticationStateProvider AuthStateProvider { get; set; } = default!;

    [Inject]
    public AppStateService AppStateSrv { get; set; } = default!;


    protected override async Task OnInitializedAsync()
    {
        Logger.LogInformation("App is Initializing.....");

        AuthenticationState authState = await AuthStateProvider.GetAuthenticationStateAsync();
         
        if (authState.User.Identity.IsAuthenticated)
        {
            var claimsIdentity = authState.User.Identity as ClaimsIdentity;

            string[] allowedRoles = { "SuperAdmin", "TaldevelUser.Finance" };

            // One matching role is enough; if none match, the flag is set to false.
            AppStateSrv.IsUserAllowedInTheApp = claimsIdentity.GetUserRoles().Any(r => allowedRoles.Contains(r));
        }
        else
        {
            // The handler does not recompute the allowed flag after a later sign-in.
            AuthStateProvider.AuthenticationStateChanged += OnAuthenticationStateChanged;
        }

    }

    public void Dispose()
    {
        // Removing a handler that was never added does nothing, so this is fine after the
        // authenticated path.
        AuthStateProvider.AuthenticationStateChanged -= OnAuthenticationStateChanged;
        GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Awaits the state task passed in by the provider before logging the name.
    /// </summary>
    private async void OnAuthenticationStateChanged(Task<AuthenticationState> task)
    {
        var user = await task;
        Console.WriteLine("OnAuthenticationStateChanged " + user?.User?.Identity?.Name);
    }

}
