/*
 * Lists limits per organization for a named scope. Each entry pairs an organization id with a
 * limit and how that limit was set.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ApiScopeOrioOrganismoiDto
{
    public string ScopeName { get; set; }
    public List<ApiScopeOrioAnaOrganismoDto> OriaAnaOrganismo { get; set; }
}

public class ApiScopeOrioAnaOrganismoDto
{
    public int OrganismosId { get; set; }
    public int Orio { get; set; }
    public TroposKathorismou TroposKathorismou { get; set; }
}
