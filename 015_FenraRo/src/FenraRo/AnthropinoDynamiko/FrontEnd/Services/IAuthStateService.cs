using Microsoft.AspNetCore.Components.Authorization;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

/// <summary>
/// The sign-in state of the app shell: what it loads when the signed-in user changes, and the
/// expiry flags the shell shows.
/// </summary>
public interface IAuthStateService
{
    event Action OnStateShouldChange;
    bool TokenExpired { get; set; }
    bool TokenIsNearToExpire { get; set; }
    Task OnAuthenticationStateChangedAsync(AuthenticationState authState);
    Task AddConnectiondToServerCache(string connectionId);
}
