/*
 * Holds int-keyed audit data: creator and last modifier ids with their times, where
 * LastModificationTime is nullable.
 */
using System;

namespace FenraRo.Core.Models;

public class AuditDetailDto : IAuditDetailDto
{
    public int Id { get; set; }
    public string CreatorUserId { get; set; }
    public DateTime CreationTime { get; set; }
    public string LastModifierUserId { get; set; }
    public DateTime? LastModificationTime { get; set; }
}
