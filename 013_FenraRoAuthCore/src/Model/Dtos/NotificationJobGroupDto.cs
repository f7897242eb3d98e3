/*
 * Link row that pairs a job id with a group id under its own Id.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationJobGroupDto
{
    public int Id { get; set; }

    public int JobId { get; set; }

    public int GroupId { get; set; }
}
