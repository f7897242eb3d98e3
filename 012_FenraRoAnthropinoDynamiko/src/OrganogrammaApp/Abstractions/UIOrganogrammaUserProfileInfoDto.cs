using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;

/// <summary>
/// The signed-in user with the positions held and those filled in for today, as the profile shows them.
/// </summary>
public class UIOrganogrammaUserProfileInfoDto : AppUserFullInfoDto
{
    public List<ThesiErgazomenouDto> TheseisDtosTopothetimenosSimera { get; set; } = new();
    public List<ThesiErgazomenouDto> TheseisDtosPouAnaplironeiSimera { get; set; } = new();
    public List<ThesiErgazomenouDto> DilomenesAftomatesAnapliroseis { get; set; } = new();
}
