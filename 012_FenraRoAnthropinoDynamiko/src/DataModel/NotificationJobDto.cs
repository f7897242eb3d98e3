using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// A group e-mail sending of one notification job type, with the e-mails it produced.
    /// </summary>
    public class NotificationJobDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public int NotificationJobDomainType { get; set; }
        public NotificationJobDomainType NotificationJobDomainTypeDto { get; set; }
        public DateTime CreationTime { get; set; }
        public List<NotificationEmailDetailDto> EmailNotifications { get; set; } = new List<NotificationEmailDetailDto>();
    }
}
