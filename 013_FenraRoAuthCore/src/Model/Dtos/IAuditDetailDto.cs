/*
 * An int-keyed detail DTO with creator and modifier audit fields; the modification time is
 * nullable.
 */
using FenraRo.Core.Models;

namespace FenraRo.Auth.Core.Model.Dtos;

public interface IAuditDetailDto : IDetailDto<int>
{
    string CreatorUserId { get; set; }
    DateTime CreationTime { get; set; }
    string LastModifierUserId { get; set; }
    DateTime? LastModificationTime { get; set; }
}
