using System.Security.Claims;
using FenraRo.AnthropinoDynamiko.Authentication;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services
{
    /// <summary>
    /// The signed-in user as the back end reports it (its sign-in cookie travels with every call).
    /// Signing in and out leaves the app for the back end's routes, which bring the browser back.
    /// </summary>
    public class HostAuthenticationStateProvider : AuthenticationStateProvider
    {
        private const string LogInPath = "api/account/login";
        private const string LogOutPath = "api/account/logout";
        private const string UserPath = "api/account/user";

        private readonly NavigationManager _navigation;
        private readonly HttpClient _client;
        private readonly ILogger<HostAuthenticationStateProvider> _logger;
        private ClaimsPrincipal _cachedUser;

        public HostAuthenticationStateProvider(NavigationManager navigation, HttpClient client, ILogger<HostAuthenticationStateProvider> logger)
        {
            _navigation = navigation;
            _client = client;
            _logger = logger;
        }

        /// <summary>
        /// The user is asked for once: signing in or out reloads the app.
        /// </summary>
        public override async Task<AuthenticationState> GetAuthenticationStateAsync()
        {
            _cachedUser ??= await FetchUser();
            return new AuthenticationState(_cachedUser);
        }

        public void SignIn(string returnUrl = null)
        {
            var encodedReturnUrl = Uri.EscapeDataString(returnUrl ?? _navigation.Uri);
            _navigation.NavigateTo($"{LogInPath}?returnUrl={encodedReturnUrl}", forceLoad: true);
        }

        public void SignOut()
        {
            _navigation.NavigateTo(LogOutPath, forceLoad: true);
        }

        private async Task<ClaimsPrincipal> FetchUser()
        {
            UserInfo user = null;
            try
            {
                var response = await _client.GetAsync(UserPath);
                if (response.IsSuccessStatusCode)
                    user = JsonConvert.DeserializeObject<UserInfo>(await response.Content.ReadAsStringAsync());
            }
            catch (Exception ex)
            {
                _logger.LogWarning(ex, "Fetching user failed.");
            }

            // Anything but a signed-in user is anonymous.
            if (user == null || !user.IsAuthenticated)
                return new ClaimsPrincipal(new ClaimsIdentity());

            var claims = (user.Claims ?? new List<ClaimValue>()).Select(c => new Claim(c.Type, c.Value));
            return new ClaimsPrincipal(new ClaimsIdentity(claims, "Cookies", user.NameClaimType, user.RoleClaimType));
        }
    }
}
