/*
 * Status shapes for notification items. NotificationItemStatusDto reports one item's send and
 * delivery state for one subscriber. GetMyNotificationsResponse groups NotificationItemInfoDto
 * summaries and attachments under one job id, and each summary holds only Thema, the send time,
 * the send status and the type.
 */
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Auth.Core.Model.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationItemStatusDto : IDetailDto
{
    public int Id { get; set; }

    public string SubscriberEponimia { get; set; }
    public string SubscriberUniqueCode { get; set; }

    public string? Apodektis { get; set; }

    public DateTime? ImerominiaApostolis { get; set; }

    public NotificationType NotificationType { get; set; }

    public NotificationSendStatus? SendStatus { get; set; }

    public NotificationDeliveryStatus? DeliveryStatus { get; set; }

    public string? ErrorMessage { get; set; }

    /// <summary>
    /// NotificationJobId is nullable here, unlike in the item detail and list DTOs, so a status row
    /// may carry no job.
    /// </summary>
    public int? NotificationJobId { get; set; }
}

public class GetMyNotificationsResponse
{
    public int NotificationJobId { get; set; }
    public string? NotificationJobPerigrafi { get; set; }

    public DateTime? ImerominiaDimourgias { get; set; }

    public List<NotificationItemInfoDto> NotificationItems { get; set; }

    public List<NotificationItemAttachmentDto> Attachments { get; set; }
}
public class NotificationItemInfoDto
{
    public string Thema { get; set; }

    public DateTime? ImerominiaApostolis { get; set; }
    public NotificationSendStatus? SendStatus { get; set; }
    public NotificationType NotificationType { get; set; }
}
