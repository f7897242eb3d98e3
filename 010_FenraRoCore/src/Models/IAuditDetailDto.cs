/*
 * DTO contract with creator and last-modifier ids and times; only the modification time is
 * nullable.
 */
using FenraRo.Core.Domain;
using System;

namespace FenraRo.Core.Models
{
    public interface IAuditDetailDto : IDetailDto<int>
    {
        string CreatorUserId { get; set; }
        DateTime CreationTime { get; set; }
        string LastModifierUserId { get; set; }
        DateTime? LastModificationTime { get; set; }
    }
}
