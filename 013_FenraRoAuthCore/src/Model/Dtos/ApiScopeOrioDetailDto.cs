/*
 * Holds one editable limit for an API scope, with an optional tag.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.Auth.Core.Messages;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ApiScopeOrioDetailDto : AuditedEntityDto
{
    public int Id { get; set; }
    public int OrioPlithosKliseon { get; set; }
    public int? TagId { get; set; }
    public int ApiScopeId { get; set; }
}
