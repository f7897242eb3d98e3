using System.Security.Claims;

namespace FenraRo.Blazor.NorlaVex.Extensions;

public static class ClaimsIdentityExtensions
{
    /// <summary>
    /// The values of the identity's role claims (of its RoleClaimType), in claim order.
    /// </summary>
    public static IEnumerable<string> GetUserRoles(this ClaimsIdentity identity)
    {
        return identity.FindAll(identity.RoleClaimType).Select(c => c.Value);
    }
}
