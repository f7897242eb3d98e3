using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;

/// <summary>
/// What the signed-in user's profile shows: the employee and the positions held or filled in for today.
/// </summary>
public class UIOrganogrammaUserProfileInfoDto
{
    public int? ErgazomenosId { get; set; }
    public string FullName { get; set; }
    public string Email { get; set; }
    public AppRole Role { get; set; }
    public bool IsWebChtypimataEnabled { get; set; }
    public List<ThesiErgazomenouDto> TheseisDtosTopothetimenosSimera { get; set; } = new();
    public List<ThesiErgazomenouDto> TheseisDtosPouAnaplironeiSimera { get; set; } = new();
    public List<ThesiErgazomenouDto> DilomenesAftomatesAnapliroseis { get; set; } = new();
}
