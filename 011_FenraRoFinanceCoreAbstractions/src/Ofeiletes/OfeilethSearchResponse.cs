/*
 * Search contract. OfeilethsSearchRequest carries optional criteria, OfeilethsSearchResponse
 * returns the matches as OfeilethsSearchItem rows, and each row has identity, address, status and
 * GSIS-date fields.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;

/// <summary>
/// One search result row. Its ids are long, matching OfeilethsId in the request.
/// </summary>
public class OfeilethsSearchItem
{
    public long OfeilethsID { get; set; }
    public string Eponymia { get; set; }
    public string Afm { get; set; }
    public string XoraAfm { get; set; }
    public string ComputedAfm { get; set; }
    public string Poli { get; set; }
    public string Kodikos { get; set; }
    public string Eponymo { get; set; }
    public string Onoma { get; set; }
    public string Patronymo { get; set; }
    public string Mitronymo { get; set; }
    public string Odos { get; set; }
    public string Arithmos { get; set; }
    public string TK { get; set; }
    public string KalikratisOrganismos { get; set; }
    public string KalikratisID { get; set; }
    public bool? IsGenikiKivernisi { get; set; }
    /// <summary>
    /// An int? here while the request's Apenergopoihmenos is bool?, so mapping between them needs a
    /// conversion.
    /// </summary>
    public int? Apenergopoihmenos { get; set; }
    public DateTime? HmeromhniaApenergopoihshs { get; set; }
    public int? AitiologiaApenergopoihshsId { get; set; }
    public DateTime? GsisDate { get; set; }
    public string Tilefono { get; set; }
    public string DoyPerigrafi { get; set; }
    public int? DoyID { get; set; }
    public string DiefthinsiEidopitiriou { get; set; }
    public DateTime? HmeromhniaGennhshs { get; set; }
    public string EidosAnagnoristikouEggrafouPerigrafi { get; set; }
}

/// <summary>
/// Almost every criterion is nullable, so an unset value stays distinct from false or 0. Poli and
/// DiasRemittanceInfo are plain strings, and TagIds is a list.
/// </summary>
public class OfeilethsSearchRequest : FenraRo.Core.Models.Http.Request
{
    public int? EtosId { get; set; }
    public string? Eponymia { get; set; }
    public string? Kodikos { get; set; }
    public string? Afm { get; set; }
    public string? XoraAfm { get; set; }
    public long? OfeilethsId { get; set; }
    public bool? IsGenikiKivernisi { get; set; }
    public bool? Apenergopoihmenos { get; set; }
    /// <summary>
    /// Start/End and Apo/Eos members come in pairs as bounds. Nothing in this type checks that a
    /// lower bound does not exceed its upper one.
    /// </summary>
    public DateTime? StartHmeromhniaApenergopoihshs { get; set; }
    public DateTime? EndHmeromhniaApenergopoihshs { get; set; }
    public int? AitiologiaApenergopoihshsId { get; set; }
    public string Poli { get; set; }
    public bool? GsisHasValue { get; set; }
    public DateTime? GsisDateApo { get; set; }
    public DateTime? GsisDateEos { get; set; }
    public bool? HasActiveMandate { get; set; }
    public bool? SupportsSympsifismo { get; set; }
    public string DiasRemittanceInfo { get; set; }
    public int? DoyId { get; set; }
    public bool? HasForologikiDesmefsi { get; set; }
    public decimal? YpolipoDemsOfeilwnApo { get; set; }
    public decimal? YpolipoDemsOfeilwnEos { get; set; }
    public decimal? YpolipoLixiProthesmwnOfeilwnApo { get; set; }
    public decimal? YpolipoLixiProthesmwnOfeilwnEos { get; set; }
    public bool? HasPraxiEidopoiitiriou { get; set; }
    public int? ArithmosEidopoiitiriou { get; set; }
    public bool? HasKatasxesiKiniton { get; set; }
    public bool? HasProsopikiKratisi { get; set; }
    public bool? HasKatasxesiAkiniton { get; set; }
    public decimal? YpolipoVevaiomenwnOfeilwnApo { get; set; }
    public decimal? YpolipoVevaiomenwnOfeilwnEos { get; set; }
    public bool? HasDiakanonismo { get; set; }
    /// <summary>
    /// Initialised to an empty list so a new request never has null TagIds.
    /// </summary>
    public IList<string> TagIds { get; set; } = new List<string>();
}

public class OfeilethsSearchResponse : FenraRo.Core.Models.Http.Response
{
    /// <summary>
    /// Not initialised, so Items stays null until assigned.
    /// </summary>
    public List<OfeilethsSearchItem> Items { get; set; }
}
