/*
 * Attachment record for a notification. It is located by a DmsId Guid with optional Dms
 * application, tag and metadata text, and is tied back through NotificationId.
 */
using System;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationItemAttachmentDto
{
    public int Id { get; set; }

    public string? FileName { get; set; }

    public Guid DmsId { get; set; }

    public string? DmsApplication { get; set; }

    public string? DmsApplicationTag { get; set; }

    public string? DmsRequiredMetaJson { get; set; }

    public int NotificationId { get; set; }
}
