/*
 * Maps one row of DiagrafesParagrafesEggrafes and exposes its amounts through IPosaParastatikou,
 * so code written against that interface can read and set them. The interface members are explicit
 * and NotMapped. EF sees only the stored columns, and the interface members can be reached only
 * through an IPosaParastatikou reference.
 */
using FenraRo.Finance.Core.Abstractions.Parastatika;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("DiagrafesParagrafesEggrafes")]
public class DiagrafiEggrafi : IPosaParastatikou
{
    [Column("ID")]
    [Key]
    public long Id { get; set; }

    [Column("DiagrafesParagrafesID")]
    public long? DiagrafiId { get; set; }

    [Column("KAID")]
    public long? KaEsodonId { get; set; }

    [Column("XrimatikosKatalogosEggrafesID")]
    public long? XrimatikosKatalogosEggrafiId { get; set; }

    public decimal? PosoXreosis { get; set; }

    public decimal? PosoDiagrafis { get; set; }

    [Column("GenLogID")]
    public long? GenLogId { get; set; }

    [Column("PosoFPA")]
    public decimal? PosoFpa { get; set; }

    [Column("PosostoFPA")]
    public decimal? PosostoFpa { get; set; }

    public decimal? Katharo { get; set; }

    public bool? isEkptosi { get; set; }

    public int? AutoCreatedByApodeixhEggrafiID { get; set; }

    public long? AutoCreatedByDiakanonismosID { get; set; }

    public long? IDProigoumenisXrisis { get; set; }

    [Column("XarakthrismosEidousID")]
    public int? XarakthrismosEidousId { get; set; }

    public int? EkxorisiEggrafiID { get; set; }

    public string? AitiologiaDiagrafis { get; set; }

    [Column("AkyromeniEggrafiID")]
    public long? AkyromeniEggrafiId { get; set; }

    public bool? isEnanti { get; set; }

    public decimal ProteinomenoPosoDiagrafis { get; set; }

    [ForeignKey(nameof(DiagrafiId))]
    public Diagrafi Diagrafi { get; set; }

    /// <summary>
    /// Axia and KathariAxia both read and write Katharo, so setting one changes the other. A null
    /// column reads as 0, and writing it back stores 0. For example, with Katharo null, Axia reads
    /// 0, and assigning Axia to itself leaves Katharo at 0 instead of null.
    /// </summary>
    [NotMapped]
    decimal IPosaParastatikou.Axia
    {
        get => Katharo ?? default;
        set => Katharo = value;
    }

    /// <summary>
    /// Always reads 1, and any value assigned to it is discarded.
    /// </summary>
    [NotMapped]
    decimal IPosaParastatikou.Posotita
    {
        get => 1;
        set => _ = value;
    }

    [NotMapped]
    decimal IPosaParastatikou.KathariAxia
    {
        get => Katharo ?? default;
        set => Katharo = value;
    }

    /// <summary>
    /// FPA is backed by the rate column PosostoFpa, AxiaFPA by the amount PosoFpa, and
    /// SinolikiAxiaMeFPA by PosoDiagrafis. PosoXreosis is not exposed through the interface.
    /// </summary>
    [NotMapped]
    decimal IPosaParastatikou.FPA
    {
        get => PosostoFpa ?? default;
        set => PosostoFpa = value;
    }

    [NotMapped]
    decimal IPosaParastatikou.AxiaFPA
    {
        get => PosoFpa ?? default;
        set => PosoFpa = value;
    }

    [NotMapped]
    decimal IPosaParastatikou.SinolikiAxiaMeFPA
    {
        get => PosoDiagrafis ?? default;
        set => PosoDiagrafis = value;
    }
}
