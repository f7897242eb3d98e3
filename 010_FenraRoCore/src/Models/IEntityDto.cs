/*
 * DTO contract with a typed Id and a method returning a Type.
 */
using System;

namespace FenraRo.Core.Models
{
    public interface IEntityDto<TPrimaryKey>
    {
        TPrimaryKey Id { get; set; }

        Type GetEntityType();
    }
}
