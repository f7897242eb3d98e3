/*
 * Adds storage and read-state fields to notification content so an in-app notification can be
 * handled as an integer-keyed entity DTO.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    [EntityType("NotificationInApp")]
    public class NotificationInAppDto : NotificationContentDto, IEntityDto<int>
    {
        public int Id { get; set; }

        public bool IsRead { get; set; }

        public NotificationAction NotificationAction { get; set; }

        public DateTime DateCreated { get; set; }

        public DateTime? DateRead { get; set; }

        public string UserCreatedId { get; set; }

        public string RecipientId { get; set; }

        public NotificationRecipientType RecipientType { get; set; }

        #region IEntityDTO implementation
        /// <summary>
        /// Excluded from JSON so serialized notifications carry only data fields.
        /// </summary>
        [JsonIgnore]
        public Type PrimaryKeyType => typeof(int);

        /// <summary>
        /// Delegates to the generic overload with int, matching PrimaryKeyType.
        /// </summary>
        public Type GetEntityType()
        {
            return this.GetEntityType<int>();
        }
        #endregion
    }
}
