/*
 * Adds nothing to NotificationJobBaseDto and only gives the list role its own type.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationJobListDto : NotificationJobBaseDto
{
}
