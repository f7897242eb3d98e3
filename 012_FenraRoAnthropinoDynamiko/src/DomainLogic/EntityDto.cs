using System;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    /// <summary>
    /// Base DTO keyed by Id (held by FenraRo.Core's EntityDto); its entity type comes from its EntityTypeAttribute.
    /// </summary>
    public abstract class EntityDto<TPrimaryKey> : FenraRo.Core.Models.EntityDto<TPrimaryKey>, IEntityDto<TPrimaryKey>
    {
        public new Type GetEntityType()
        {
            return EntityDtoExtentions.GetEntityType<TPrimaryKey>(this);
        }
    }

    /// <summary>
    /// An entity known by its Id and name (e.g. the office a staff calculation is made by).
    /// </summary>
    public class EntityDto : EntityDto<int>
    {
        public string Onoma { get; set; }
    }
}
