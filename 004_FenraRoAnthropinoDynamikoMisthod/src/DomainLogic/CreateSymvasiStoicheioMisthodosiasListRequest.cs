/*
 * Request carrying an optional date range, a SymvasiId, an EidosMisthodosiasId and an optional
 * list of ids.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class CreateSymvasiStoicheioMisthodosiasListRequest
{
    public DateTime? ImerominiaApo { get; set; }
    public DateTime? ImerominiaEos { get; set; }
    public int SymvasiId { get; set; }
    public int EidosMisthodosiasId { get; set; }
    /// <summary>
    /// ids for EidosSymvasisStoiceioMisthodosiaonEidos
    /// </summary>
    public List<int> EidosSymvasisStoiceioMisthodosiasIds { get; set; } = null;
}
