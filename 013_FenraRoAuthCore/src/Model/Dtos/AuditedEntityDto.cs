/*
 * Serves as the base for DTOs that carry audit fields. It holds creation time and creator, and the
 * last modification time and modifier.
 */
using FenraRo.Core.Models;
using System;

namespace FenraRo.Auth.Core.Model.Dtos;

public abstract class AuditedEntityDto : IDto
{
    /// <summary>
    /// Nullable, so null means the record was never modified after creation.
    /// </summary>
    public virtual DateTime? LastModificationTime { get; set; }

    public virtual string LastModifierUserId { get; set; }

    /// <summary>
    /// A non-nullable value type, so it always holds a value; an unset one stays at
    /// DateTime.MinValue.
    /// </summary>
    public virtual DateTime CreationTime { get; set; }

    public virtual string CreatorUserId { get; set; }
}
