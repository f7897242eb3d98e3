/*
 * Maps one row of the XrimatikosKatalogosEggrafes table, which belongs to a XrimatikosKatalogos
 * through XrimatikosKatalogosId and to an Ofeileths through OfeilethsId, stored as OfiletisID. It
 * keeps Ofeileths* text fields on the row itself alongside amounts, flags, dates, Metafora* and
 * Kalikratis fields and TelosID1–3. ComputedAfm and SinolikoPosoProsBebaiosi are computed by the
 * database, so values set in code are never written. YpoloipoProsApodeixhView is not stored and
 * stays null unless code assigns it.
 */
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Abstractions.Parastatika;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.DbViews;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("XrimatikosKatalogosEggrafes")]
public class XrimatikosKatalogosEggrafh : IEntity<long>
{
    [Column("ID")]
    [Key]
    public long Id { get; set; }

    [Column("XrimatikosKatalogosID")]
    public long XrimatikosKatalogosId { get; set; }

    public int? AAXrisis { get; set; }

    [Column("OfiletisID")]
    public long OfeilethsId { get; set; }

    public string? OfeilethsEponymia { get; set; }

    public string? OfeilethsEponymo { get; set; }

    public string? OfeilethsOnoma { get; set; }

    public string? OfeilethsKodikos { get; set; }

    public string? OfeilethsAFM { get; set; }

    public string? OfeilethsXoraAfm { get; set; }

    /// <summary>
    /// Computed by the database: excluded from inserts and updates, with the stored value read back
    /// instead of anything set here.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public string? ComputedAfm { get; set; }

    public string? OfeilethsDOY { get; set; }

    public string? OfeilethsEpaggelma { get; set; }

    public string? OfeilethsOdos { get; set; }

    public string? OfeilethsArithmos { get; set; }

    public string? OfeilethsTK { get; set; }

    public string? OfeilethsPoli { get; set; }

    public string? OfeilethsTilefono { get; set; }

    public string? OfeilethsPatronymo { get; set; }

    public string? Perigrafi { get; set; }

    /// <summary>
    /// Poso, PosoFPA, SinolikoPoso and the two following amounts use decimal(18,2), two decimal
    /// places; PosostoFPA has no explicit type and takes the provider default.
    /// </summary>
    [Column(TypeName = "decimal(18,2)")]
    public decimal Poso { get; set; }

    public decimal PosostoFPA { get; set; }

    [Column(TypeName = "decimal(18,2)")]
    public decimal PosoFPA { get; set; }

    [Column(TypeName = "decimal(18,2)")]
    public decimal SinolikoPoso { get; set; }

    [Column(TypeName = "decimal(18,2)")]
    public decimal MetavolesPosouProsVevaiosi { get; set; }

    [Column(TypeName = "decimal(18,2)")]
    public decimal EisprakseisMiVevaiomenon { get; set; }

    /// <summary>
    /// The private setter lets only materialisation or this class assign it, matching its
    /// database-computed column.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public decimal SinolikoPosoProsBebaiosi { get; private set; }

    public bool? DiathesimiGiaEispraxi { get; set; }

    public DateTime? HmerominiaLixis { get; set; }

    [Column("hasDoseis")]
    public bool? HasDoseis { get; set; }

    public long? SimpliromeniEggrafiID { get; set; }

    public bool? ExeiSimplirothei { get; set; }

    public long? IDProigoumenisXrisis { get; set; }

    [Column("seProsfigi")]
    public bool? SeProsfigi { get; set; }

    [Column("apoProsfigi")]
    public bool? ApoProsfigi { get; set; }

    public DateTime? LixiYpobolisProsfigis { get; set; }

    public string? KalikratisID { get; set; }

    public string? KalikratisSource { get; set; }

    public string? KalikratisCompany { get; set; }

    public string? KalikratisOrganismos { get; set; }

    public decimal? ProtisBebaiosisPoso { get; set; }
    public int? ApoProsfigiID { get; set; }
    public long? DosiIDProigoumenisXrisis { get; set; }

    public DateTime? HmMetatropisApoDosi { get; set; }
    public int? PrevDiefkCount { get; set; }

    public int? TroposProsafksisisID { get; set; }
    public long? MetaforaOriginalXKEID { get; set; }
    public long? MetaforaParentXKEID { get; set; }
    public decimal? MetaforaOriginalPoso { get; set; }
    public decimal? MetaforaPososto { get; set; }
    public DateTime? MetaforaDate { get; set; }
    public long? TelosID1 { get; set; }

    public long? TelosID2 { get; set; }

    public long? TelosID3 { get; set; }
    public string? AnagnoristikoEggrafisKatalogou { get; set; }

    /// <summary>
    /// Initialised to null, so both navigations stay null until loaded or assigned, despite the
    /// non-null suppression.
    /// </summary>
    [ForeignKey("OfeilethsId")]
    public Ofeileths? Ofeileths { get; set; } = null!;

    [ForeignKey("XrimatikosKatalogosId")]
    public XrimatikosKatalogos? XrimatikosKatalogos { get; set; } = null!;

    [NotMapped]
    public XkeYpoloipoProsApodeixhView? YpoloipoProsApodeixhView { get; set; }

    public bool IsTransient()
    {
        return true;
    }
}
