/*
 * Editable item row for one SymvasiId and EidosMisthodosiasId, with a date range, amounts and
 * display codes. Each combined code appends "(ΚΕ:n)" only when the matching Taldevel code has a
 * value. ApoProtypoMisthodosias is true whenever Id is null.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SymvasiStoicheioMisthodosiasDto : IStoicheioMisthodosias
{
    public int? Id { get; set; }
    public DateTime ImerominiaApo { get; set; }
    public DateTime? ImerominiaEos { get; set; }
    public decimal PosoYpologismou { get; set; }
    public decimal Poso { get; set; }
    public decimal? PosostoApoMetaptosi { get; set; }
    /// <summary>
    /// "A1" with OmadaKodikosTaldevel 7 gives "A1(ΚΕ:7)"; the same prefix with a null code stays
    /// "A1".
    /// </summary>
    public string CombinedOmadaKodikos => OmadaKodikosEmfanisis + (OmadaKodikosTaldevel.HasValue ? $"(ΚΕ:{OmadaKodikosTaldevel})" : "");
    public string CombinedStoicheioKodikos => AAEmfanisis + (KodikosTaldevel.HasValue ? $"(ΚΕ:{KodikosTaldevel})" : "");
    public int? PerigrafiEktyposisId { get; set; }
    /// <summary>
    /// Both description strings are nullable and start null.
    /// </summary>
    public string? StoicheioMisthodosiasEktyposiPerigrafi { get; set; } = null!; 
    public string? PerigrafiEktyposis { get; set; } = null!; 
    /// <summary>
    /// Depends only on Id: any row without an Id counts as coming from ProtypoMisthodosias, and
    /// assigning an Id turns this to false.
    /// </summary>
    public bool ApoProtypoMisthodosias => Id == null;
    
    // Extra
    public int SymvasiId { get; set; }
    public int EidosSymvasisStoicheioMisthodosiasId { get; set; }
    public int EidosMisthodosiasId { get; set; }
    public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
    public int? OmadaKodikosTaldevel { get; set; }
    public int? KodikosTaldevel { get; set; }
    public EidikiFormaYpologismou? FormaYpologismou { get; set; }
    public string OmadaKodikosEmfanisis { get; set; } = null!;
    public string AAEmfanisis { get; set; } = null!;
    public bool ApaiteiKatigoriaAsfalistikonEisforonPronoias { get; set; }
    public bool ApaiteiKatigoriaAsfalistikonEisforonEpikourikis { get; set; }
    public int? ProtypoMisthodosiasEidosMisthodosiasStoicheioId { get; set; }
    public int? DaneioId { get; set; }
}
