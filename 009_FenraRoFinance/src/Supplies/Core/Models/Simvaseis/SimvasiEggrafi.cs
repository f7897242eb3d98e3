/*
 * A line of a Simvasi, carrying the same quantity, value, discount and FPA fields as
 * ProsforaEggrafi, plus an optional ProsforaEggrafiId that links it to a ProsforaEggrafi. It
 * optionally references Proion and ErgasiaType and owns SimvasiEggrafi_AitiseisEAD rows.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Prosfores;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis;

[Table("SimvasiEggrafi")]
public class SimvasiEggrafi
{
    [Key]
    [Column("ID")]
    public int Id { get; set; }
    
    [Column("SimvasiID")]
    public int SimvasiId { get; set; }
    
    public string? KA { get; set; }
    
    public string? KAPerigrafi { get; set; }
    
    public decimal? Posotita { get; set; }
    
    public string? MM { get; set; }
    
    public decimal? Axia { get; set; }
    
    public decimal? AxiaProEkptosis { get; set; }
    
    public decimal? EkptosiEpiToisEkato { get; set; }
    
    public decimal? EkptosiPoso { get; set; }
    
    public decimal? FPA { get; set; }
    
    public decimal? AxiaFPA { get; set; }
    
    public decimal? KathariAxia { get; set; }
    
    public decimal? SinolikiAxiaMeFPA { get; set; }
    
    public int? AA { get; set; }
    
    /// <summary>
    /// Kept as text beside ProionId, so a description can exist even when ProionId is null.
    /// </summary>
    public string? ProionPerigrafi { get; set; }
    
    [Column("ProionID")]
    public int? ProionId { get; set; }
    
    [Column("ProsforaEggrafiID")]
    public int? ProsforaEggrafiId { get; set; }
    
    /// <summary>
    /// The property spelling differs from the XarakthrismosEidousID column; no navigation is
    /// declared for it.
    /// </summary>
    [Column("XarakthrismosEidousID")]
    public int? XaraktirismosEidousId { get; set; }
    
    public string? CPVCode { get; set; }
    
    [Column("ErgasiaTypeID")]
    public int? ErgasiaTypeId { get; set; }
    
    public bool? HasNotEO { get; set; }
    
    [ForeignKey("ProionId")]
    public Proion Proion { get; set; }
    
    /// <summary>
    /// Paired with ProsforaEggrafi.EggrafesSimvasis through that side's InverseProperty; the
    /// nullable key lets a line stand without a ProsforaEggrafi.
    /// </summary>
    [ForeignKey("ProsforaEggrafiId")]
    public ProsforaEggrafi ProsforaEggrafi { get; set; }
    
    [ForeignKey("SimvasiId")]
    public Simvasi Simvasi { get; set; }

    [ForeignKey("ErgasiaTypeId")]
    public ErgasiaType ErgasiaType { get; set; }
    
    [InverseProperty("SimvasiEggrafi")]
    public IList<SimvasiEggrafi_AitiseisEAD> StoixeiaDesmefsis { get; set; } = new List<SimvasiEggrafi_AitiseisEAD>();
}
