/*
 * Read-only context: claims identity, token, user id and a non-nullable tenant id.
 */
using System.Security.Claims;

namespace FenraRo.Core
{
    public interface ITaldevelAppContext
    {
        ClaimsIdentity User { get; }
        string UserToken { get; }
        string UserId { get; }
        int TenantId { get; }
    }


}
