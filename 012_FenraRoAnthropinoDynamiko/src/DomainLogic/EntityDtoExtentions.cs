/*
 * Reads the first EntityTypeAttribute on the DTO's runtime type, counting base classes, and lets
 * that attribute resolve the entity type. A DTO without the attribute makes the method throw.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public static class EntityDtoExtentions
    {
        public static Type GetEntityType<TPrimaryKey>(this IEntityDto<TPrimaryKey> dto)
        {
            var dtoType = dto.GetType();
            var attrs = dtoType.GetCustomAttributes(typeof(EntityTypeAttribute), true);
            if (attrs != null && attrs.Length > 0)
            {
                return ((EntityTypeAttribute)attrs[0]).GetEntityType(dtoType);
            }
            throw new Exception("No EntityTypeAttribute set on Dto " + dtoType.Name);
        }
    }
}
