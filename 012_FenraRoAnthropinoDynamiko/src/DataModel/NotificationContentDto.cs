/*
 * Holds notification text plus the entity it refers to, from which EntityUrl builds a link.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class NotificationContentDto
    {
        public string ContentTitle { get; set; }

        public string ContentText { get; set; }

        public string ContentSortText { get; set; }

        public NotificationType NotificationType { get; set; }

        public int ErgodotisId { get; set; }

        public string EntityType { get; set; }

        public string EntityId { get; set; }

        private string entityUrl;
        public string EntityUrl
        {
            get
            {
                // The first computed value sticks, so later changes to EntityType or EntityId
                // never alter it.
                if (!string.IsNullOrEmpty(this.entityUrl))
                    return this.entityUrl;

                // For example, EntityType "AitisiAdeias" with EntityId "42" yields
                // "/Adeiologio/AitisiAdeias/42"; every other type yields "#".
                if (this.EntityType == "AitisiAdeias")
                {
                    this.entityUrl = $"/Adeiologio/AitisiAdeias/{this.EntityId}";
                }
                else
                {
                    this.entityUrl = "#";
                }

                return this.entityUrl;
            }
        }
    }
}
