/*
 * Adds creation and last-modification audit fields to EntityDto's Id; LastModificationTime is
 * nullable while CreationTime is not.
 */
using System;
using System.Security.Principal;

namespace FenraRo.Core.Models;

public class AuditedEntityDto<TPrimaryKey> : EntityDto<TPrimaryKey>
{
    public DateTime CreationTime { get; set; }
    public string CreatorUserId { get; set; }
    public DateTime? LastModificationTime { get; set; }
    public string LastModifierUserId { get; set; }
}
