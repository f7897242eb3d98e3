/*
 * Job DTO whose JobsGroups holds job-to-group link records.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationJobDetailDto : NotificationJobBaseDto
{
    public List<NotificationJobGroupDto> JobsGroups { get; set; }
}
