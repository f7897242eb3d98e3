/*
 * Shared fields of a notification job, which the list, detail and client job DTOs inherit. These
 * are Perigrafi, the default Thema and HTML body, the job type and status, ApostoliMetaTis, error
 * text, app tagging fields, Dms references, the template code and audit stamps. The class
 * implements both IListDto and IAuditDetailDto.
 */
using FenraRo.Auth.Core.Abstractions.Model.Enums;
using FenraRo.Auth.Core.Model.Dtos;
using FenraRo.Auth.Core.Model.Enums;
using System;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationJobBaseDto : IListDto, IAuditDetailDto
{
    public int Id { get; set; }

    public string Perigrafi { get; set; }

    public string? DefaultThema { get; set; }

    public string? DefaultHtmlBody { get; set; }

    public NotificationJobType NotificationJobType { get; set; }

    public NotificationJobStatus NotificationJobStatus { get; set; }

    public DateTime? ApostoliMetaTis { get; set; }

    public string? ErrorMessages { get; set; }

    public string? ClientId { get; set; }

    public string? AppTag { get; set; }

    public string? AppEntity { get; set; }

    public string? AppEntityId { get; set; }

    public string? DmsJobId { get; set; }

    public string? Metadata { get; set; }

    public Guid? DmsPaperDocumentId { get; set; }

    public string? EmailTemplateCode { get; set; }
    public string? CreatorUserId { get; set; }
    /// <summary>
    /// CreationTime is not nullable, unlike LastModificationTime, so an unset value reads as
    /// DateTime.MinValue.
    /// </summary>
    public DateTime CreationTime { get; set; }
    public string? LastModifierUserId { get; set; }
    public DateTime? LastModificationTime { get; set; }
}
