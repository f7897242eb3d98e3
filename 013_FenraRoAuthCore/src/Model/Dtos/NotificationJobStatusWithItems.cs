/*
 * Snapshot of one notification job together with the status rows of its items. It holds the job's
 * id, Perigrafi, creation time, type, status, error text, app tagging fields and DmsJobId. Its
 * Items list of NotificationItemStatusDto starts out null.
 */
using FenraRo.Auth.Core.Model.Enums;
using System;
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;


public class NotificationJobStatusWithItems
{
    public int Id { get; set; }

    public string Perigrafi { get; set; }
    public DateTime CreationTime { get; set; }
    public NotificationJobType NotificationJobType { get; set; }

    public NotificationJobStatus NotificationJobStatus { get; set; }

    public string? ErrorMessages { get; set; }

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppTag { get; set; }

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppEntity { get; set; }

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppEntityId { get; set; }

    public string? DmsJobId { get; set; }
    public List<NotificationItemStatusDto> Items { get; set; }
}
