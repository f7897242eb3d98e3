/*
 * Extends the core DTO interface with a settable Id and a GetEntityType method that returns a
 * Type.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public interface IEntityDto<TPrimaryKey> : FenraRo.Core.Models.IEntityDto<TPrimaryKey>
    {
        TPrimaryKey Id { get; set; }
        Type GetEntityType();
    }
}
