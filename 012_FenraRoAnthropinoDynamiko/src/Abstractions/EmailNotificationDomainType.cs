/*
 * An Enumeration entry tied to one HrApp, with a flag for password-protected attachments. When the
 * trailing constructor arguments are left out, the parent entity defaults to null and
 * AutoCreateToDB defaults to true.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class EmailNotificationDomainType : Enumeration
    {
        public string ParentEntity { get; set; }
        public bool AutoCreateToDB { get; set; }
        public HrApp HrApp { get; set; }
        public bool PasswordProtectedAttachments { get; set; }
        public EmailNotificationDomainType(int id, string name, string description, HrApp hrApp, bool passwordProtectedAttachments, string parentEntity = null, bool autoCreateToDB = true) : base(id, name, description)
        {
            this.ParentEntity = parentEntity;
            this.AutoCreateToDB = autoCreateToDB;
            this.HrApp = hrApp;
            this.PasswordProtectedAttachments = passwordProtectedAttachments;
        }
    }
}
