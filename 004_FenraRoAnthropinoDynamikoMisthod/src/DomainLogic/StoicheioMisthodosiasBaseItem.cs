/*
 * Shapes rows that link StoicheioMisthodosias templates to an EidosSymvasis: a detail row, a list
 * row, and a request naming template ids to insert. Both row types implement
 * IStoicheioMisthodosias, so the extension methods on that interface apply to them too. The list
 * row also computes its combined codes itself. Those two computed codes are the only logic; every
 * other member is a plain property.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class EidosSymvasisStoicheioMisthodosiasDto : EntityDto<int>, IStoicheioMisthodosias
{
    public int EidosSymvasisId { get; set; }
    public int StoicheioMisthodosiasProtypoId { get; set; }
    public string? TyposOmadasPerigrafi { get; set; }
    public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
    public string? TameioOnoma { get; set; }
    public string? OmadaOnoma { get; set; }
    public int? OmadaKodikosTaldevel { get; set; }
    public int? KodikosTaldevel { get; set; }
    public EidikiFormaYpologismou? FormaYpologismou { get; set; }
    public string? OmadaKodikosEmfanisis { get; set; }
    public string? AAEmfanisis { get; set; }
    public string? Syntomografia { get; set; }
    public bool EpitrepetaiDiamorfosiAnaSymvasi { get; set; }
    public StoicheioMisthodosiasProtypoDto? StoicheioMisthodosiasProtypo { get; set; }
    public List<StoicheioMisthodosiasIstorikoDto>? IstorikoStoicheiou { get; set; }
}

/// <summary>
/// Pairs one EidosSymvasisId with the template ids to insert; the list has no initialiser, so it is
/// null until set.
/// </summary>
public class InsertProtypaToEidosSymvasisDto
{
    public int EidosSymvasisId { get; set; }
    public List<int> ProtypaIdsForInsert { get; set; }
}

public class EidosSymvasisStoicheioMisthodosiasListDto : EntityDto<int>, IStoicheioMisthodosias
{
    /// <summary>
    /// The contract type and the item group the row belongs to; the list filters by them.
    /// </summary>
    public int EidosSymvasisId { get; set; }
    public int OmadaStoicheiouMisthodosiasId { get; set; }
    public string OmadaOnoma { get; set; }
    public int? OmadaKodikosTaldevel { get; set; }
    public string OmadaKodikosEmfanisis { get; set; }
    public string? OmadasTyposPerigrafi { get; set; }
    public int? KodikosTaldevel { get; set; }
    public EidikiFormaYpologismou? FormaYpologismou { get; set; }
    public string AAEmfanisis { get; set; }
    public string Syntomografia { get; set; }
    public string Onoma { get; set; }
    public int StoicheioMisthodosiasProtypoId { get; set; }
    public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
    public bool EpitrepetaiDiamorfosiAnaSymvasi { get; set; }
    public decimal PosoStoicheioMisthodosiasIstoriko { get; set; }
    public decimal PosostoStoicheioMisthodosiasIstoriko { get; set; }
    public string TyposYpologismouStoicheioMisthodosiasIstoriko { get; set; }
    /// <summary>
    /// Appends the Taldevel code in brackets only when it is set. Display code "3" with code 12
    /// gives "3(ΚΕ:12)", and with no code it gives just "3". A null display code becomes empty text
    /// in the concatenation.
    /// </summary>
    public string? CombinedOmadaKodikos =>  OmadaKodikosEmfanisis+ (OmadaKodikosTaldevel != null ? $"(ΚΕ:{OmadaKodikosTaldevel})" : "");
    /// <summary>
    /// Same rule for the row's own codes, for example "A1" and 7 give "A1(ΚΕ:7)".
    /// </summary>
    public string? CombinedStoicheioKodikos => AAEmfanisis+ (KodikosTaldevel != null ? $"(ΚΕ:{KodikosTaldevel})" :"" );
}
