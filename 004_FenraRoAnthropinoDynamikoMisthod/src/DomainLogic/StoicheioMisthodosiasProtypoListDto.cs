using System.Text.Json.Serialization;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class StoicheioMisthodosiasProtypoListDto : EntityDto<int>, IStoicheioMisthodosias
{
    /// <summary>
    /// Display code of the group, with "(ΚΕ:n)" appended only when OmadaKodikosTaldevel has a value;
    /// e.g. "05" and 12 give "05(ΚΕ:12)", "05" and null give "05". A null OmadaKodikosEmfanisis
    /// concatenates as empty.
    /// </summary>
    public string CombinedOmadaKodikos => OmadaKodikosEmfanisis + (OmadaKodikosTaldevel.HasValue ? $"(ΚΕ:{OmadaKodikosTaldevel})" : "");
    /// <summary>
    /// Same pattern for the item itself: AAEmfanisis plus "(ΚΕ:n)" only when KodikosTaldevel is set.
    /// </summary>
    public string CombinedStoicheioKodikos => AAEmfanisis + (KodikosTaldevel.HasValue ? $"(ΚΕ:{KodikosTaldevel})" : "");
    public string? IkaPaketoKalypsisKodikos { get; set; }
    public string? IkaPaketoKalypsisPerigrafi { get; set; }
    public int? KodikosTaldevel { get; set; }
    public EidikiFormaYpologismou? FormaYpologismou { get; set; }
    public string AAEmfanisis { get; set; } = null!;
    public string Syntomografia { get; set; } = null!;
    public string Onoma { get; set; } = null!;
    public bool DenPaeiApd { get; set; }
    public bool EpitrepetaiDiamorfosiAnaSymvasi { get; set; }
    public string FormaYpologismouPerigrafi { get; set; } = null!;
    public string TameioOnoma { get; set; } = null!;
    public string OmadaOnoma { get; set; } = null!;
    public int? OmadaKodikosTaldevel { get; set; }
    public string? OmadaKodikosEmfanisis { get; set; }
    public string OmadasTyposPerigrafi { get; set; } = null!;
    public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
    /// <summary>
    /// Amount, percentage and calculation type taken from the item's history, flattened here for
    /// list display.
    /// </summary>
    public decimal? PosoStoicheioMisthodosiasIstoriko { get; set; }
    public decimal? PosostoStoicheioMisthodosiasIstoriko { get; set; }
    public string TyposYpologismouStoicheioMisthodosiasIstoriko { get; set; } = null!;
    /// <summary>
    /// These two flags tell whether a contract using this item must also carry the matching
    /// contribution category.
    /// </summary>
    public bool ApaiteiKatigoriaAsfalistikonEisforonPronoias { get; set; }
    public bool ApaiteiKatigoriaAsfalistikonEisforonEpikourikis { get; set; }
    /// <summary>
    /// Filters of the items list: the group, whether the item has an approved code, a coverage
    /// package or an active history, its EAP fund and EAP earnings code, its APD special category
    /// and its print description.
    /// </summary>
    public int OmadaId { get; set; }
    public bool HasKodikoTaldevel { get; set; }
    public bool ExeiKpk { get; set; }
    public string? EapForeasKratiseon { get; set; }
    public int? EapKodikosApodoxon { get; set; }
    public ApdEidikiKatigoria? ApdEidikiKatigoria { get; set; }
    public bool ExeiEnergoIstoriko { get; set; }
    public int? PerigrafiEktiposis { get; set; }
}
