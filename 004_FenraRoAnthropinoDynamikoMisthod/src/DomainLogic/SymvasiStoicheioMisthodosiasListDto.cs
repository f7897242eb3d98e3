/*
 * List row that extends the item DTO carrying history-related properties with the template id and
 * the display names of the item, its group and KPK.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiStoicheioMisthodosiasListDto : SymvasiStoicheioMisthodosiasWithIstorikoRelatedPropertiesDto
{
    public int StoicheioMisthodosiasProtypoId { get; set; }
    public string PerigrafiKPK { get; set; }
    public string OmadaOnoma { get; set; }
    public string OmadaSintomografia { get; set; }
    /// <summary>
    /// Only OmadasTyposPerigrafi is initialized, with null!; the other strings have no initializer.
    /// </summary>
    public string OmadasTyposPerigrafi { get; set; } = null!;
    public string Syntomografia { get; set; }
    public string Onoma { get; set; }
}
