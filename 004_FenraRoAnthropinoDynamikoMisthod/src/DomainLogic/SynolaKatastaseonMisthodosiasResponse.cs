/*
 * Groups totals rows into six named lists. Each list is initialised empty, so callers can iterate
 * a response without null checks even when nothing was added to some lists.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SynolaKatastaseonMisthodosiasResponse : ProvoliMisthodosiasResponse
{
    public List<StoicheioMisthodosiasSynoloItemDto> SynolaApodoxes { get; set; } = new List<StoicheioMisthodosiasSynoloItemDto>();
    public List<StoicheioMisthodosiasSynoloItemDto> SynolaErgodotikes { get; set; } = new List<StoicheioMisthodosiasSynoloItemDto>();
    public List<StoicheioMisthodosiasSynoloItemDto> SynolaKratiseisTameion { get; set; } = new List<StoicheioMisthodosiasSynoloItemDto>();
    public List<StoicheioMisthodosiasSynoloItemDto> SynolaKratiseisDaniaForoi { get; set; } = new List<StoicheioMisthodosiasSynoloItemDto>();
    public List<StoicheioMisthodosiasSynoloItemDto> SynolaAB { get; set; } = new List<StoicheioMisthodosiasSynoloItemDto>();
    public List<StoicheioMisthodosiasSynoloItemDto> SynolaProkatavoles { get; set; } = new List<StoicheioMisthodosiasSynoloItemDto>();
}
