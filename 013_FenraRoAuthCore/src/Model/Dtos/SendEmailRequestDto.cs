/*
 * Request shapes for sending email to one recipient or in a batch. SendEmailRequestBaseDto holds
 * the entity reference and the content. Single requests add a template code, a job id and AppTag,
 * with one subclass each for addressing by email, Tin, user id or username.
 * SendBatchNotificationEmailRequestDto<T> states those three settings once for a whole list of
 * batch items of one addressing kind.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class SendEmailRequestBaseDto
{
    [MaxLength(50)]
    public string? EntityType { get; set; }

    [MaxLength(256)]
    public string? EntityId { get; set; }

    /// <summary>
    /// Compatible with notificationItem.ApplicationRelativeEntityId
    /// </summary>
    [MaxLength(450)]
    public string? ApplicationRelativeEntityId { get; set; }

    public string? Thema { get; set; }

    public string? Body { get; set; }

    public bool ClearBodyAfterSuccessfulSend { get; set; }
}

public class SendEmailRequestDto : SendEmailRequestBaseDto
{
    public string? EmailTemplateCode { get; set; }

    public int? NotificationJobId { get; set; }

    /// <summary>
    /// Defined  in NotificationJob
    /// </summary>
    public string? AppTag { get; set; }
}

public class SendEmailRequestByEmailDto : SendEmailRequestDto
{
    public string? EmailDescription { get; set; }

    public string Email { get; set; }
}

public class SendEmailRequestByTinDto : SendEmailRequestDto
{
    public string Tin { get; set; }
}

public class SendEmailRequestByUserIdDto : SendEmailRequestDto
{
    public string UserId { get; set; }
}

public class SendEmailRequestByUsernameDto : SendEmailRequestDto
{
    public string Username { get; set; }
}

/// <summary>
/// Adds nothing to the base, so batch items carry no template code, job id or AppTag of their own;
/// those come from the enclosing batch request.
/// </summary>
public class SendBatchEmailRequestDto : SendEmailRequestBaseDto
{
  
}
public class SendBatchEmailRequestByEmailDto : SendBatchEmailRequestDto
{
    public string? EmailDescription { get; set; }

    public string Email { get; set; }
}

public class SendBatchEmailRequestByTinDto : SendBatchEmailRequestDto
{
    public string Tin { get; set; }
}

public class SendBatchEmailRequestByUserIdDto : SendBatchEmailRequestDto
{
    public string UserId { get; set; }
}

public class SendBatchEmailRequestByUsernameDto : SendBatchEmailRequestDto
{
    public string Username { get; set; }
}

/// <summary>
/// The constraint limits T to batch item types, so a single-send DTO cannot be put in the list.
/// </summary>
public class SendBatchNotificationEmailRequestDto<T> where  T : SendBatchEmailRequestDto
{
    public List<T> NotificationEmailRequests { get; set; }

    public string? EmailTemplateCode { get; set; }

    public int? NotificationJobId { get; set; }

    public string? AppTag { get; set; }
}
