namespace FenraRo.Auth.Core.Model.Dtos;

public class GetNotificationItemsRequest
{
    public int StartIndex { get; set; }

    /// <summary>
    /// Reads 1000 items per page when the caller gives no length.
    /// </summary>
    public int Length { get; set; } = 1000;

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppTag { get; set; }

    /// <summary>
    /// Compatible with notificationItem.ApplicationRelativeEntityId
    /// </summary>
    public string? ApplicationRelativeEntityId { get; set; }

    public string? SubscriberUniqueCode { get; set; }
}
