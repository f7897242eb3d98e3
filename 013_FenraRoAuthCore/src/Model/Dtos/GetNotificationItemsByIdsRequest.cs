/*
 * Carries the notification ids to fetch; the list starts out null.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class GetNotificationItemsByIdsRequest
{
    public List<int> NotificationIds { get; set; }
}
