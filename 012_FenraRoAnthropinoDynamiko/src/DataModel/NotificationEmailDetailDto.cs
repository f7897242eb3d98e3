using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// One e-mail notification to a recipient, its sending state and attachments.
    /// </summary>
    public class NotificationEmailDetailDto : EntityDto<int>
    {
        public string Apodektis { get; set; }
        public DateTime? ImerominiaApostolis { get; set; }
        public NotificationSendStatus SendStatus { get; set; }
        public string ErrorMessage { get; set; }
        public List<NotificationEmailAttachmentBaseDto> Attachments { get; set; } = new List<NotificationEmailAttachmentBaseDto>();
    }
}
