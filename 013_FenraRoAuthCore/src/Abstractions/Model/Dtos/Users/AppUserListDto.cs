/*
 * Holds one row of a user list: identity, organization, enabled state, last login and roles. Roles
 * come both as structured items and as one ready-made text field.
 */
using System;
using System.Collections.Generic;
using FenraRo.Auth.Core.Model.Dtos;

namespace FenraRo.Auth.Core.Abstractions.Model.Dtos.Users;

public class AppUserListDto : IListDto
{
    public string UserId { get; set; }
    public string UserName { get; set; }
    public string FullName { get; set; }
    public int OrganizationId { get; set; }
    public string OrganizationPerigrafi { get; set; }
    public bool IsEnabled { get; set; }
    public DateTime? LastLoginDate { get; set; }
    /// <summary>
    /// Text form of the roles; it is set on its own and is not computed from Roles.
    /// </summary>
    public string RoloiPerigrafes { get; set; }
    public List<ApplicationUserRoleDto> Roles { get; set; }
}
