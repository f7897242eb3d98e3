/*
 * Two DTOs tagged with the Tameio entity type: a basic one with Syntomografia, Onoma and an
 * optional KodikosTaldevel, and a full one that adds its StoicheioMisthodosiasOmadaDetailDto
 * groups.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("Tameio")]
public class TameioBasicDto : EntityDto<int>
{
    public string Syntomografia { get; set; } = null!;
    public string Onoma { get; set; } = null!;
    public int? KodikosTaldevel { get; set; }
}

[EntityType("Tameio")]
public class TameioDto : TameioBasicDto
{
    public List<StoicheioMisthodosiasOmadaDetailDto> OmadesStoicheionMisthodosias { get; set; }
}
