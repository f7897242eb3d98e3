using System;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    /// <summary>
    /// Base DTO keyed by Id; its entity type comes from its EntityTypeAttribute.
    /// </summary>
    public abstract class EntityDto<TPrimaryKey> : IEntityDto<TPrimaryKey>
    {
        public TPrimaryKey Id { get; set; }

        public Type GetEntityType()
        {
            return EntityDtoExtentions.GetEntityType<TPrimaryKey>(this);
        }
    }
}
