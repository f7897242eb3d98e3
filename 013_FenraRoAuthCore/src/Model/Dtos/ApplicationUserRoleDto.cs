/*
 * Carries a role id together with its RolePerigrafi text, with no logic.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class ApplicationUserRoleDto
{
    public string RoleId { get; set; }
    public string RolePerigrafi { get; set; }
}
