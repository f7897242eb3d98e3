/*
 * Reacts to authentication changes for this app. For a signed-in user it decides app access from
 * role claims, loads the user profile while warming two cached filter lists in parallel, stores
 * the profile in app state and raises OnStateShouldChange. For an unauthenticated state it does
 * nothing.
 */
using System;
using System.Linq;
using System.Security.Claims;
using System.Threading.Tasks;
using FenraRo.Blazor.NorlaVex.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Microsoft.AspNetCore.Components.Authorization;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
public class OrganogrammaAuthStateService : AuthStateService
{
    protected OrganogrammaFiltersHttpService OrganogrammaFiltersHttpService;
    protected IUserProfileHttpService UserProfileHttpService;

    public OrganogrammaAuthStateService(
        IUsersHttpService usersHttpService,        
        IUserProfileHttpService userProfileHttpService,
        CrudHttpClient httpClient,
        OrganogrammaFiltersHttpService organogrammaFiltersHttpService,
        IAppStateService appStateService
        ) : base(usersHttpService, httpClient, appStateService)
    {
        OrganogrammaFiltersHttpService=organogrammaFiltersHttpService;
        UserProfileHttpService = userProfileHttpService;

    }



    public override event Action OnStateShouldChange;

    public override async Task OnAuthenticationStateChangedAsync(AuthenticationState authState)
    {
        if (authState.User.Identity.IsAuthenticated)
        {
            System.Console.WriteLine("OnAuthenticationStateChangedAsync ---- Load Data");
            var loggedInUserRoles = (authState.User.Identity as ClaimsIdentity).GetUserRoles();

            // The cast throws InvalidCastException unless the injected service also implements the
            // generic interface.
            var appStateService = (IAppStateService<FrontEndOptions>)_appStateService;

            // Any one of the three roles grants access; for example roles ["Employee"] give true,
            // and no roles give false.
            appStateService.IsUserAllowedInTheApp = loggedInUserRoles.Any(r =>
                r == "TaldevelUser.Hr" || r == "TaldevelUser.Organogramma" || r == "Employee");


            Task<UIOrganogrammaUserProfileInfoDto> userInfoTask = UserProfileHttpService.GetUserProfileInfo();

            // If any of the three calls faults, WhenAll throws and neither SetUser nor the event
            // runs.
            await Task.WhenAll(userInfoTask,
                OrganogrammaFiltersHttpService.GetOrganogrammataCachedAsync(),
                OrganogrammaFiltersHttpService.GetFaseisOrganogrammatosCachedAsync());

            
            // Result does not block here because WhenAll has already completed this task.
            var loggedUserProfileInfo = userInfoTask.Result;
            
            // A null profile leaves the earlier user in place, but the event below is still
            // raised.
            if (loggedUserProfileInfo != null)
            {
                System.Console.WriteLine("OnAuthenticationStateChangedAsync ---- Set User");
                appStateService.SetUser(loggedUserProfileInfo);
            }
          
            OnStateShouldChange?.Invoke();
        }
    }
}
