/*
 * Edit request for one SymvasiId and EidosMisthodosiasId; neither list has an initializer, so
 * either may arrive null.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiStoicheioMisthodosiasEditRequestDto
{
    public DateTime ImerominiaAnaforas { get; set; }
    public int SymvasiId { get; set; }
    public int EidosMisthodosiasId { get; set; }
    public List<SymvasiStoicheioMisthodosiasDto> SymvasiStoicheioMisthodosiasDtos { get; set; }
    public List<int> DeletedIds { get; set; }
}
