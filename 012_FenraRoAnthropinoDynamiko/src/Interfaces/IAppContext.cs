/*
 * Declares what is known about the signed-in user: the claims identity, the token, the auth-server
 * roles with a membership check, the UserId, and the application user. InitAppContextSignalr takes
 * a ClaimsPrincipal, a service provider and an AppUserFullInfoDto.
 */
using System;
using System.Security.Claims;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.Interfaces
{
    public interface IAppContext
    {
        IServiceProvider Services { get; set; }
        ClaimsIdentity User { get; }
        string UserToken { get; }
        string[] AuthServerRoles { get; }
        bool IsAuthenticated { get; }
        Guid? UserId { get; }
        bool IsUserInAuthServerRole(string role);
        IAppUserDto AppUser { get; }
        void InitAppContextSignalr(ClaimsPrincipal User, IServiceProvider serviceProvider, AppUserFullInfoDto applicationUser);
    }
}
