/*
 * Finds the entity type a DTO maps to by reading the first EntityTypeAttribute on the DTO's
 * runtime type, inherited ones included, and throws when none is present.
 */
using System;

namespace FenraRo.Core.Models;

public static class EntityDtoExtentions
{
    public static Type GetEntityType<TPrimaryKey>(this IEntityDto<TPrimaryKey> dto)
    {
        var dtoType = dto.GetType();
        var attrs = dtoType.GetCustomAttributes(typeof(EntityTypeAttribute), true);
        if (attrs is { Length: > 0 })
        {
            return ((EntityTypeAttribute)attrs[0]).GetEntityType(dtoType);
        }
        throw new Exception("No EntityTypeAttribute set on Dto " + dtoType.Name);
    }
}
