/*
 * Requests stored email content by a set of content type and id pairs, with a direction that
 * defaults to Outgoing when it is not set.
 */
using FenraRo.Auth.Core.Model.Enums;
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class GetEmailStoreDto
{
    public IEnumerable<GetEmailStoreValueDto> ContentInfos { get; set; }

    public NotificationDirection EmailDirection { get; set; } = NotificationDirection.Outgoing;
}

public class GetEmailStoreValueDto
{
    public string ContentType { get; set; }
    public string ContentId { get; set; }
}
