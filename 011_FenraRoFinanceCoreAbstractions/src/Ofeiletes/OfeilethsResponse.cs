/*
 * Single-record response with flat identity, address, contact, document, classification and
 * deactivation fields. Each coded reference comes as an id together with its Perigrafi text, for
 * example DoyId with DoyPerigrafi, KatigoriaId with KatigoriaPerigrafi and EpaggelmaId with
 * EpaggelmaPerigrafi, so the description arrives with the id. AFM, XoraAfm and ComputedAfm are all
 * carried as separate strings. Id is a long, matching the long ids used by the search and merge
 * types.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;
public class OfeilethsResponse : FenraRo.Core.Models.Http.Response
{
    public long Id { get; set; }
    public string Eponymia { get; set; }
    public string AFM { get; set; }
    public string XoraAfm { get; set; }
    public string ComputedAfm { get; set; }
    public string Arithmos { get; set; }
    public string Eponymo { get; set; }
    public string Fax { get; set; }
    public string Kodikos { get; set; }
    public string Odos { get; set; }
    public string Onoma { get; set; }
    public string Poli { get; set; }
    public string Tilefono { get; set; }
    public string TilefonoKinito { get; set; }
    public string TaxidromikosKodikos { get; set; }
    public string Email { get; set; }
    public string ArithmosAnagnoristikouEggrafou { get; set; }
    public string Patronymo { get; set; }
    public string Mitronymo { get; set; }
    /// <summary>
    /// Declared short? while the other ids are int?, so assigning an int value needs an explicit
    /// cast.
    /// </summary>
    public short? EidosAnagnoristikouEggrafouId { get; set; }
    public int? DoyId { get; set; }
    public int? KatigoriaId { get; set; }
    public int? EpaggelmaId { get; set; }
    public string EidikaSxolia { get; set; }
    public string GenikaSxolia { get; set; }
    public string DoyPerigrafi { get; set; }
    public string EpaggelmaPerigrafi { get; set; }
    public string DiefthinsiEidopitiriou { get; set; }
    public string OnomateponymoSyzygou { get; set; }
    /// <summary>
    /// Together with SxoliaApenergopoihshs, AitiologiaApenergopoihshsId and
    /// AitiologiaApenergopoihshsPerigrafi, this describes the deactivation.
    /// </summary>
    public DateTime? HmeromhniaApenergopoihshs { get; set; }
    public string SxoliaApenergopoihshs { get; set; }
    public string Nomos { get; set; }
    public string Perioxh { get; set; }
    public string EidosAnagnoristikouEggrafouPerigrafi { get; set; }
    public string AitiologiaApenergopoihshsPerigrafi { get; set; }
    public string DiakritikosTitlos { get; set; }
    public int? AitiologiaApenergopoihshsId { get; set; }
    public string KatigoriaPerigrafi { get; set; }
    public DateTime? HmeromhniaGennhshs { get; set; }
    /// <summary>
    /// Tri-state flags: null stays distinct from false.
    /// </summary>
    public bool? IsGenikiKivernisi { get; set; }
    public bool? IsFysikoProsopo { get; set; }
    public string KalikratisOrganismos { get; set; }
}
