/*
 * Base for DTOs keyed by Id; GetEntityType resolves the mapped entity from the attribute on the
 * runtime subclass.
 */
using System;

namespace FenraRo.Core.Models;

public abstract class EntityDto<TPrimaryKey> : IEntityDto<TPrimaryKey>
{
    public TPrimaryKey Id { get; set; }

    public Type GetEntityType()
    {
        return this.GetEntityType<TPrimaryKey>();
    }
}
