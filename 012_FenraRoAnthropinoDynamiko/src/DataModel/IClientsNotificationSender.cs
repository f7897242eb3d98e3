/*
 * Declares asynchronous pushes to clients: an in-app notification to given user ids or to groups,
 * or any data under a named method to groups.
 */
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public interface IClientsNotificationSender
    {
        Task SendNewNotificationAddedToUserAsync(NotificationInAppDto notification, params string[] userIds);
        Task SendNewNotificationAddedAsync(NotificationInAppDto notification, params string[] groups);
        Task SendToGroupsAsync(string methodName , object data , params string[] groups);
    }
}
