/*
 * One line of a Prosfora, holding quantity, value, discount and FPA amounts as separate nullable
 * decimals; none of them is computed here. It hangs off Prosfora by ProsforaID and optionally off
 * Proion. It fans out to ProsforaEggrafi_AithseisEAD rows and to the SimvasiEggrafi lines that
 * reference it.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Prosfores;

[Table("ProsforaEggrafi")]
public class ProsforaEggrafi
{
    [Key]
    public int EggrafiID { get; set; }
    
    /// <summary>
    /// Non-nullable, so a line cannot exist without its parent Prosfora; the ForeignKey on the
    /// Prosfora navigation names this property.
    /// </summary>
    public int ProsforaID { get; set; }
    
    public string? EidosPerigrafi { get; set; }
    
    public decimal? Posotita { get; set; }
    
    public decimal? Axia { get; set; }
    
    public decimal? FPA { get; set; }
    
    public decimal? AxiaFPA { get; set; }
    
    public decimal? SinolikiAxiaMeFPA { get; set; }
    
    /// <summary>
    /// Nullable, so a line may carry only EidosPerigrafi text with no linked Proion.
    /// </summary>
    public int? ProionID { get; set; }
    
    public decimal? KathariAxia { get; set; }
    
    public string? MM { get; set; }
    
    public int? AA { get; set; }
    
    public decimal? AxiaProEkptosis { get; set; }
    
    public decimal? EkptosiEpiToisEkato { get; set; }
    
    public decimal? EkptosiPoso { get; set; }
    
    public string? KA { get; set; }
    
    public string? KAPerigrafi { get; set; }
    
    public int? DiagonismosEggrafiID { get; set; }
    
    public int? XarakthrismosEidousID { get; set; }
    
    public string? CPVCode { get; set; }
    
    /// <summary>
    /// Stored as a plain ID; unlike SimvasiEggrafi, no ErgasiaType navigation is declared on this
    /// side.
    /// </summary>
    public int? ErgasiaTypeID { get; set; }
    
    public bool? HasNotEO { get; set; }
    
    [ForeignKey("ProsforaID")]
    public Prosfora Prosfora { get; set; }
    
    [ForeignKey("ProionID")]
    public Proion Proion { get; set; }
    
    [InverseProperty("ProsforaEggrafi")]
    public IList<ProsforaEggrafi_AithseisEAD> StoixeiaDesmefsis { get; set; } = new List<ProsforaEggrafi_AithseisEAD>();
    
    /// <summary>
    /// Simvaseis resolves to the sibling namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis
    /// through the enclosing Models namespace, so no extra using is needed; InverseProperty pairs
    /// the list with SimvasiEggrafi.ProsforaEggrafi.
    /// </summary>
    [InverseProperty("ProsforaEggrafi")]
    public IList<Simvaseis.SimvasiEggrafi> EggrafesSimvasis { get; set; } = new List<Simvaseis.SimvasiEggrafi>();
}
