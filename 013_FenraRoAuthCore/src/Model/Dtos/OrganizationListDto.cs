/*
 * Organization list row built on AuditedEntityDto. Roles and Tags arrive as single strings rather
 * than arrays.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class OrganizationListDto : AuditedEntityDto
{
    public int Id { get; set; }

    public string? FullName { get; set; }

    public string? Email { get; set; }

    public string? Tin { get; set; }

    public string? Roles { get; set; }

    public string? Tags { get; set; }
}
