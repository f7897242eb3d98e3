/*
 * Describes a user's authentication state, the claim types used for name and role, and the claims
 * themselves.
 */
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.Authentication
{
    public class UserInfo
    {
        /// <summary>
        /// A shared instance with IsAuthenticated false and Claims null; its properties have
        /// setters, so changing them changes what every user of Anonymous sees.
        /// </summary>
        public static readonly UserInfo Anonymous = new UserInfo();

        public bool IsAuthenticated { get; set; } = false;

        public string NameClaimType { get; set; }
        public string RoleClaimType { get; set; }

        public ICollection<ClaimValue> Claims { get; set; } = null;
    }
}
