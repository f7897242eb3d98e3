/*
 * Holds the shared dependencies and token-expiry flags for an authentication-state service.
 * Subclasses supply the state-change event and the handler for a new authentication state, while
 * this base only forwards a connection id to the users service.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using System;
using Microsoft.AspNetCore.Components.Authorization;
using FenraRo.AnthropinoDynamiko.Interfaces;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
public abstract class AuthStateService : IAuthStateService
{

    public abstract event Action OnStateShouldChange;
    protected CrudHttpClient _httpClient;
    protected IAppStateService _appStateService;
    protected IUsersHttpService _usersHttpService;


    public abstract Task OnAuthenticationStateChangedAsync(AuthenticationState authState);

    public AuthStateService(
        IUsersHttpService usersHttpService,
        CrudHttpClient httpClient,
        IAppStateService appStateService
        )
    {
        _usersHttpService = usersHttpService;
        _httpClient = httpClient;
        _appStateService = appStateService;
    }

    public bool TokenExpired { get; set; }
    public bool TokenIsNearToExpire { get; set; }
    protected DateTimeOffset TokenExpireDateTime { get; set; }

    /// <summary>
    /// Awaits the users service call, so any exception it throws reaches the caller instead of
    /// being lost.
    /// </summary>
    public async Task AddConnectiondToServerCache(string connectionId)
    {
        await _usersHttpService.SendUserSignalRConnectionId(connectionId);
    }
}
