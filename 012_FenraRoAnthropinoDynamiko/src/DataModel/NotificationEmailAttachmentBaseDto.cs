using System;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// An attachment of an e-mail notification, kept in the document store under DmsId.
    /// </summary>
    public class NotificationEmailAttachmentBaseDto
    {
        public Guid? DmsId { get; set; }
        public string FileName { get; set; }
    }
}
