/*
 * Holds one row of a scope-limit list. It adds the owning resource id and display text for the
 * scope and tag.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class ApiScopeOrioListDto : AuditedEntityDto
{
    public int Id { get; set; }
    public int OrioPlithosKliseon { get; set; }
    public int? TagId { get; set; }
    public int ApiScopeId { get; set; }
    public int ApiResourcesId { get; set; }

    public string ApiScopeDisplayName { get; set; }
    public string TagPerigrafi { get; set; }
}
