/*
 * List-row shape of a notification item. It carries the same fields as NotificationItemDetailDto
 * except the Attachments list, so each row stays flat.
 */
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Auth.Core.Model.Enums;
using System;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationItemListDto : IListDto
{
    public int Id { get; set; }

    public string EntityType { get; set; }

    public string EntityId { get; set; }

    public string? ApplicationRelativeEntityId { get; set; }

    public string UserCreatedId { get; set; }

    public string Thema { get; set; }

    /// <summary>
    /// Body is carried in full in every row, so large bodies add to the size of every list
    /// response.
    /// </summary>
    public string Body { get; set; }

    public string? Apostoleas { get; set; }

    public string? Apodektis { get; set; }

    public string NotificationJobPerigrafi { get; set; }

    public DateTime? ImerominiaApostolis { get; set; }

    public NotificationDirection NotificationDirection { get; set; }

    public NotificationType NotificationType { get; set; }

    public NotificationSendStatus? SendStatus { get; set; }

    public NotificationDeliveryStatus? DeliveryStatus { get; set; }

    public string? ErrorMessage { get; set; }

    public int NotificationJobId { get; set; }
}
