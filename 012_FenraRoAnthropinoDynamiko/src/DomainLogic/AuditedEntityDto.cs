/*
 * Extends EntityDto with creation and last-modification times and user ids; LastModificationTime
 * is nullable, unlike CreationTime.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public class AuditedEntityDto<TPrimaryKey> : EntityDto<TPrimaryKey>
    {
        public DateTime CreationTime { get; set; }
        public string CreatorUserId { get; set; }
        public DateTime? LastModificationTime { get; set; }
        public string LastModifierUserId { get; set; }
    }
}
