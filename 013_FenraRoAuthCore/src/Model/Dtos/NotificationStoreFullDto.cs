/*
 * Adds sender, recipient, send date and body to the lighter notification record.
 */
using System;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationStoreFullDto : NotificationStoreLiteDto
{
    public string Apostoleas { get; set; }
    public string Apodektis { get; set; }
    public DateTimeOffset? ImerominiaApostolis { get; set; }
    public string Body { get; set; }
}
