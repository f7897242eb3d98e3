/*
 * Job DTO whose JobsGroups holds plain strings instead of link records.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationJobClientDto : NotificationJobBaseDto
{
    public List<string> JobsGroups { get; set; }
}
