/*
 * Holds user search criteria; every member is nullable, so any of them may be left unset.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class SearchAppUserRequestDto
{
    public string Afm { get; set; }
    public string Role { get; set; }
    public int? ErgazomenosId { get; set; }
    public int? OrganizationId { get; set; }
    public List<string> UserIds { get; set; }
}
