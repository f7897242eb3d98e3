/*
 * Names the organisation chart and its version, both by id and as a version DTO, plus the
 * apografi's code.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public class CreateOrgApografisPublicApiRequestDto
{
    public int OrganogrammaId { get; set; }
    public int OrganogrammaVersionId { get; set; }
    public OrganogrammaVersionDto OrganogrammaVersion { get; set; }
    public string KodikosApografis { get; set; }
}
