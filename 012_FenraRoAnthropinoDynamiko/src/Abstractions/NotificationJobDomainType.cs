/*
 * An Enumeration entry for a notification job, tied to one HrApp. The optional parent entity
 * defaults to null and AutoCreateToDB defaults to true.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class NotificationJobDomainType : Enumeration
    {
        public string ParentEntity { get; set; }
        public bool AutoCreateToDB { get; set; }
        public HrApp HrApp { get; set; }
        public NotificationJobDomainType(int id, string name, string description, HrApp hrApp, string parentEntity = null, bool autoCreateToDB = true) : base(id, name, description)
        {
            this.ParentEntity = parentEntity;
            this.AutoCreateToDB = autoCreateToDB;
            this.HrApp = hrApp;
        }
    }
}
