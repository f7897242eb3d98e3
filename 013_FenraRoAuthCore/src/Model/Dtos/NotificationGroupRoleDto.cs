/*
 * Holds an Id and a RoleId string for one role entry of a group.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationGroupRoleDto
{
    public int Id { get; set; }

    public string RoleId { get; set; }
}
