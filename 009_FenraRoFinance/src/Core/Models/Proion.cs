/*
 * Entity for a Proion row with optional links to KaEsodon, KaDapanon, XaraktirismosEidous,
 * KathgoriaEidous and KatigoriaForou records, plus a list of ProionEtos rows. Each ForeignKey
 * names the scalar property beside it, so a property rename must be mirrored in the attribute.
 * Several decimals carry explicit SQL precision, and the class has no Table attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using FenraRo.Finance.Proypologismos.Core.Models.Db;

using FenraRo.Finance.Supplies.Core.Models.Proionta;

using System.Collections.Generic;

namespace FenraRo.Finance.Core.Models;

public class Proion
{
    [Key]
    [Column("ProionID")]
    public int Id { set; get; }

    [Column("ProionPerigrafi")]
    public string Perigrafi { set; get; }

    [Column("ProionKodikos")]
    public string Kodikos { set; get; }

    /// <summary>
    /// Holds a CPV code as text, not a key into the Cpv entity.
    /// </summary>
    [Column("CPVCode")]
    public string Cpv { set; get; }

    [Column("XarakthrismosID")]
    public int? XarakthrismosId { set; get; }

    [Column("ProionMonadaMetrisis")]
    public string MonadaMetrisis { set; get; }
    public string Parathrhseis { set; get; }

    /// <summary>
    /// decimal(20,2) allows up to 18 digits before the point and 2 after.
    /// </summary>
    [Column(TypeName = "decimal(20,2)")]
    public decimal? OrioParageleias { set; get; }

    [Column(TypeName = "decimal(20,2)")]
    public decimal? MegistoOrio { set; get; }

    [Column(TypeName = "decimal(20,2)")]
    public decimal? OrioAsfaleias { set; get; }

    /// <summary>
    /// Column KAID backs KaDapanonId, the key used by the KaDapanon navigation.
    /// </summary>
    [Column("KAID")]
    public long? KaDapanonId { set; get; }

    public int? KathgoriaID { set; get; }

    /// <summary>
    /// decimal(4,2) allows values up to 99.99, so FPA must stay below 100.
    /// </summary>
    [Column(TypeName = "decimal(4,2)")]
    public decimal? FPA { set; get; }

    [Column(TypeName = "decimal(20,2)")]
    public decimal? Axia { set; get; }

    public DateTime? HmerominiaMetabolhs { set; get; }
    public int? ProteinomenosXorosApothikefsisID { set; get; }
    public long? GenLogID { set; get; }
    public int? KathgoriaForouID { set; get; }
    public bool? isDefault { set; get; }
    public bool? isDefaultForFPA { set; get; }
    public int? AnalisiApothikisID { get; set; }
    public string AnalisiApothikisPerigrafi { set; get; }
    public string KalikratisID { get; set; }
    public string KalikratisSource { get; set; }
    public string KalikratisCompany { get; set; }
    public string KalikratisOrganismos { get; set; }
    public bool? isAnenergo { get; set; }
    public bool? isAnalosimo { get; set; }
    public bool? isKaysima { get; set; }
    public bool? isEkxorisi { get; set; }
    public bool? hasSerialNumber { get; set; }
    /// <summary>
    /// decimal(5,2) caps PosostoEkptosis at 999.99.
    /// </summary>
    [Column(TypeName = "decimal(5,2)")]
    public decimal? PosostoEkptosis { get; set; }

    [Column("KAEsodonID")]
    public long? KaEsodonId { get; set; }

    [ForeignKey("KaEsodonId")]
    public KaEsodon KaEsodon { get; set; }

    [ForeignKey("KaDapanonId")]
    public KaDapanon KaDapanon { set; get; }

    [ForeignKey("XarakthrismosId")]
    public XaraktirismosEidous Xaraktirismos { set; get; }

    [ForeignKey("KathgoriaID")]
    public KathgoriaEidous Kathgoria { set; get; }

    [ForeignKey("KathgoriaForouID")]
    public KatigoriaForou KatigoriaForou { set; get; }

    /// <summary>
    /// Pairs with a navigation named Proion on ProionEtos, which EF uses to match both ends of the
    /// relationship.
    /// </summary>
    [InverseProperty("Proion")]
    public List<ProionEtos> ProiontaEtos { set; get; }

}
