/*
 * Request context: a fixed TenantId of 1 plus a settable user identity, token and id.
 */
using System.ComponentModel.DataAnnotations;
using System.Security.Claims;

namespace FenraRo.Core;

public class TaldevelAppContext : ITaldevelAppContext
{
    public int TenantId { get; } = 1;

    public ClaimsIdentity User { get; set; }

    public string UserToken { get; set; }

    public string UserId { get; set; }
}
