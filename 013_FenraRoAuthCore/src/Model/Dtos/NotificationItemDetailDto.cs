/*
 * Full view of one notification item. It holds the entity it concerns, Thema, Body, Apostoleas and
 * Apodektis, its job's id and Perigrafi, its direction and type, its send and delivery statuses,
 * and its attachments.
 */
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Auth.Core.Model.Enums;
using System;
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationItemDetailDto : IDetailDto
{
    public int Id { get; set; }

    public string EntityType { get; set; }

    public string EntityId { get; set; }

    public string? ApplicationRelativeEntityId { get; set; }

    public string UserCreatedId { get; set; }

    public string Thema { get; set; }

    public string Body { get; set; }

    public string? Apostoleas { get; set; }

    public string? Apodektis { get; set; }

    public string NotificationJobPerigrafi { get; set; }

    public DateTime? ImerominiaApostolis { get; set; }

    public NotificationDirection NotificationDirection { get; set; }

    public NotificationType NotificationType { get; set; }

    /// <summary>
    /// SendStatus and DeliveryStatus are nullable, so either may be absent and readers must handle
    /// null.
    /// </summary>
    public NotificationSendStatus? SendStatus { get; set; }

    public NotificationDeliveryStatus? DeliveryStatus { get; set; }

    public string? ErrorMessage { get; set; }

    public int NotificationJobId { get; set; }

    /// <summary>
    /// Attachments has no initialiser and stays null until it is filled.
    /// </summary>
    public List<NotificationItemAttachmentDto> Attachments { get; set; }
}
