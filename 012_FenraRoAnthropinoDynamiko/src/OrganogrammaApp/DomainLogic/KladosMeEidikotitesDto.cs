/*
 * KladosDto plus an optional TomeasId and an Eidikotites list that starts empty.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class KladosMeEidikotitesDto : KladosDto
{
    public int? TomeasId { get; set; }
    public List<EidikotitaDto> Eidikotites { get; set; } = new();
}
