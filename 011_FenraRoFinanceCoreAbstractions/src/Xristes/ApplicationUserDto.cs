/*
 * User view keyed by a string Id, with an optional name, email, AppRole with its description, and
 * LastSignin time.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Xristes;

public class ApplicationUserDto
{
    public string Id { get; set; }
    public string? FullName { get; set; }
    public string? Email { get; set; }
    public string? AppRole { get; set; }
    public string? AppRoleDescription { get; set; }
    public DateTime? LastSignin { get; set; }
}
