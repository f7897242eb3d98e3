/*
 * Holds an authentication flag, the claim type names used for name and role, and the claims as
 * Type and Value pairs.
 */
using System;
using System.Collections.Generic;
using System.Security.Claims;

namespace FenraRo.Finance.Core.Abstractions.Xristes;

/// <summary>
/// Represents a user's authentication state and claims.
/// </summary>
public class UserInfo
{
    public bool IsAuthenticated { get; set; }

    public string NameClaimType { get; set; }
    public string RoleClaimType { get; set; }
    public ICollection<ClaimValue> Claims { get; set; }

    /// <summary>
    /// Anonymous is a single shared instance with IsAuthenticated false and null Claims. Its
    /// setters are public, so a change made through it affects every reader of the field.
    /// </summary>
    public static readonly UserInfo Anonymous = new UserInfo();
}

public class ClaimValue
{
    public ClaimValue() { }

    public ClaimValue(string type, string value)
    {
        Type = type;
        Value = value;
    }

    public string Type { get; set; }
    public string Value { get; set; }
}
