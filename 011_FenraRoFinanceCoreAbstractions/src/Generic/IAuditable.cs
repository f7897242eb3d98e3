/*
 * Marks a type that exposes one settable AuditRecord.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;

namespace FenraRo.Finance.Core.Abstractions.Generic;

public interface IAuditable
{
    public AuditRecord AuditRecord { get; set; }
}
