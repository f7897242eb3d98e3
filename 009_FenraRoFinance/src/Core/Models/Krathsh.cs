/*
 * Entity for the Krathsh table, with a large set of nullable columns plus two navigations: one to
 * XaraktirismosKrathshs and one back into Krathsh itself through SxetikiKrathshID. Loading
 * SxetikiKrathsh yields another Krathsh that has its own SxetikiKrathsh, so the chain can be
 * followed from row to row.
 */
using System.ComponentModel.DataAnnotations.Schema;

using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("Krathsh")]
public class Krathsh
{
    /// <summary>
    /// The key column is KrathshID in the table even though the property is Id.
    /// </summary>
    [Column("KrathshID")]
    [Key]
    public int Id { set; get; }
    public int EtosID { set; get; }
    public int? SynalasomenosID { set; get; }
    public string PerigrafhKrathshs { set; get; }
    /// <summary>
    /// Pososto and Poso are non-nullable, so each row must store a value for both.
    /// </summary>
    public decimal Pososto { set; get; }
    public decimal Poso { set; get; }
    [Column("XarakthrismosID")]
    public int? XarakthrismosId { set; get; }
    public long? KAEsodonID { set; get; }
    public long? KAExodonID { set; get; }
    public int? KrathshProigoumenouEtousID { set; get; }
    public int? GenLogID { set; get; }
    public bool? MiApodothisaKratisi { set; get; }
    public bool? isEsoda { set; get; }
    public int? SxetikiKrathshID { set; get; }
    /// <summary>
    /// PanoStoPoso and Prosthetiki are stored as nullable bytes, unlike the bool? flags around
    /// them.
    /// </summary>
    public byte? PanoStoPoso { get; set; }
    public byte? Prosthetiki { get; set; }
    public string GenikiPerigrafi { get; set; }
    public string Kodikos { get; set; }
    public string ProteinomenosKAEsodon { get; set; }
    public string ProteinomenosKADapanon { get; set; }
    public string ProteinomenosKodikosGenLog { get; set; }
    public bool? UserDefined { set; get; }
    public string KAExodonPOE { get; set; }
    public string KAEsodonPOE { get; set; }
    public int? XrimatodotisiID { set; get; }
    public bool? ApodosiApoTritous { set; get; }
    public bool? AutoCreateKrathshParastatikou { set; get; }
    public bool? PanoStoPliroteo { set; get; }
    public bool? apoElefthEpaggelmata { set; get; }
    public bool? apoEmporikesEpixeiriseis { set; get; }
    public int? kodikosArxeiouBebaioseonEleftheronEpaggelmaton { set; get; }
    public int? kodikosArxeiouBebaioseonEmporikonEpixeiriseon { set; get; }
    public long? KAErgodotikisID { get; set; }
    public bool? isProsthetikhKaysimon { set; get; }
    public long? AutoCreateParastatikoKAID { set; get; }
    public int? ArxeioBebaioseon_KrathshXartosimouID { set; get; }
    public int? ArxeioBebaioseon_KrathshOGAID { set; get; }
    public decimal? ArxeioBebaioseon_KrathshXartosimouPososto { set; get; }
    public decimal? ArxeioBebaioseon_KrathshOGAPososto { set; get; }
    public bool? apoMisthotesYpiresies { set; get; }
    public int? kodikosArxeiouBebaioseonMisthwtwnYpiresiwn { set; get; }
    public bool? apoElefthEpaggelmataEmporikesEpixeiriseis { set; get; }
    public int? kodikosArxeiouBebaioseonElefthEpagelEmpEpix { set; get; }
    public bool? IsMerisma { get; set; }
    public int? kodikosArxeiouBebaioseonMerismata { get; set; }

    /// <summary>
    /// Refers to the property XarakthrismosId, which maps to column XarakthrismosID; renaming the
    /// property means updating this string.
    /// </summary>
    [ForeignKey("XarakthrismosId")]
    public XaraktirismosKrathshs Xaraktirismos { set; get; }

    /// <summary>
    /// Self-reference: SxetikiKrathshID holds the id of another Krathsh row, and a null leaves this
    /// navigation empty.
    /// </summary>
    [ForeignKey("SxetikiKrathshID")]
    public Krathsh SxetikiKrathsh { set; get; }
}
