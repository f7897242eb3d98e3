/*
 * Request carrying ErgazomenoiIds, the SymvasiStoicheioMisthodosiasListDto rows to add, optional
 * kind ids and a date range.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class MazikiAnathesiStoicheionMisthodosiasRequest
{
    /// <summary>
    /// Defaults to the local time when the object is created, including the time of day; Eos has no
    /// default.
    /// </summary>
    public DateTime Apo { get; set; } = DateTime.Now;
    public DateTime? Eos { get; set; }
    public int? EidosSymvasisId { get; set; }
    public int? EidosMisthodosiasId { get; set; }
    public bool SetStoixeioSeEnergiSymvasi { get; set; } = true;
    public List<int> ErgazomenoiIds { get; set; } = new();
    public List<SymvasiStoicheioMisthodosiasListDto> SymvasiStoicheioToAddLst { get; set; } = new();
}
