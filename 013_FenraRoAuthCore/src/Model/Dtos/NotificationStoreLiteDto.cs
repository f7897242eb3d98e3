/*
 * Holds a lightweight summary of a stored notification. It records the entity it concerns, its
 * subject, send status, type and attachments. Status and type each come as an enum value and a
 * separate description string.
 */
using System.Collections.Generic;
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationStoreLiteDto
{
    public int Id { get; set; }

    public string EntityType { get; set; }

    public string EntityId { get; set; }

    public string Thema { get; set; }

    /// <summary>
    /// Nullable, so null means no send status has been recorded yet.
    /// </summary>
    public NotificationSendStatus? NotificationSendStatus { get; set; }

    public string NotificationSendStatusDescription { get; set; }

    public NotificationType NotificationType { get; set; }

    public string NotificationTypeDescription { get; set; }

    /// <summary>
    /// Typed as IEnumerable, so callers can iterate it but cannot add items through this property.
    /// </summary>
    public IEnumerable<NotificationStoreAttachmentLiteDto> Attachments { get; set; }
}

public class NotificationStoreAttachmentLiteDto
{
    public string FileName { get; set; }
    /// <summary>
    /// Guid that points to the attachment's stored file.
    /// </summary>
    public System.Guid DmsId { get; set; }
}
