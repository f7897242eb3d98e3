/*
 * Defines email requests and responses. A request names a template code and supplies key/value
 * pairs for the template. It can also carry one attachment, and variants target a tax id or a list
 * of recipients.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class EmailTemplateKeyDto
{
    public string Description { get; set; }
    public string Key { get; set; }
}

public class EmailTemplateKeyValue
{
    public string Key { get; set; }
    public string Value { get; set; }
}

public class SendEmailDto
{
    /// <summary>
    /// The true flag makes any use of TemplateId a compile error. Both accessors forward to
    /// EmailTemplateCode, so the two never hold different values.
    /// </summary>
    [Obsolete("Use EmailTemplateCode instead", true)]
    public string TemplateId { get => EmailTemplateCode; set => EmailTemplateCode = value; }
    public string EmailTemplateCode { get; set; }
    public string Attachment { get; set; }
    /// <summary>
    /// Used as the attachment name whenever a caller leaves it unset.
    /// </summary>
    public string AttachmentFileName { get; set; } = "AΠΟΔΕΙΞΗ.pdf";
    public List<EmailTemplateKeyValue> Keys { get; set; }
}

public class SendEmailByTinDto : SendEmailDto
{
    public string Tin { get; set; }
}

public class SendBatchEmailDto : SendEmailDto
{
    /// <summary>
    /// Extends the base request with an explicit list of recipient addresses.
    /// </summary>
    public string[] Recipients { get; set; }
}

public class SendEmailResponseDto
{
    public int NotificationItemId { get; set; }
}

public class SendBatchNotificationEmailResponseDto
{
}
