/*
 * List row that also carries the item's StoicheioMisthodosiasActiveIstorikoDto.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiStoicheioMisthodosiasWithActiveIstorikoDto : SymvasiStoicheioMisthodosiasListDto
{
    public StoicheioMisthodosiasActiveIstorikoDto IstorikoDto { get; set; }
}
