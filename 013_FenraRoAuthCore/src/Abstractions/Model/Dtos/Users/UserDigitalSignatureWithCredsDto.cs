/*
 * Extends the signature record with client credentials, a sector code and a test-mode flag.
 */
namespace FenraRo.Auth.Core.Abstractions.Model.Dtos.Users;

public class UserDigitalSignatureWithCredsDto : UserDigitalSignatureDto
{
    public string ClientId { get; set; }
    public string ClientSecret { get; set; }
    public string SectorCode { get; set; }
    public bool IsInTestMode { get; set; }
}
