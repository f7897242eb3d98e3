/*
 * Wraps a sequence of unread notifications together with a TotalNotifications count kept as a
 * separate number.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class UnreadNotificationsDto
    {
        public IEnumerable<NotificationInAppDto> Notifications { get; set; }
        public int TotalNotifications { get; set; }
    }
    
}
