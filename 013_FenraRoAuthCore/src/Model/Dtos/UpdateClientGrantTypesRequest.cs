/*
 * Sets a client's allowed grant types and whether it requires PKCE.
 */
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class UpdateClientGrantTypesRequest
{
    public string ClientId { get; set; }
    public bool RequirePkce { get; set; }
    public IEnumerable<string> AllowedGrantTypesList { get; set; }
}
