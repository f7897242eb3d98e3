/*
 * A Simvasi record and its links. It may point to a Prosfora, a Diagonismos, a year, a Tmima, a
 * Ypalilos and a KatigoriaSimvasis. It owns SimvasiEggrafi lines and Simvasi_Synalasomenos links.
 * Only the key, IsEnabled, AA and EtosEnarxisId are non-nullable, so those are the only values
 * every row must hold.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;
using FenraRo.Finance.Supplies.Core.Models.Prosfores;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis;

[Table("Simvasi")]
public class Simvasi
{
    [Key]
    [Column("SimvasiID")]
    public int Id { get; set; }
    
    public string? ToposYpografis { get; set; }
    
    public DateTime? HmerominiaYpografis { get; set; }
    
    public string? ToposParadosis { get; set; }
    
    public DateTime? HmerominiaParadosis { get; set; }
    
    public decimal? PosoEggyisis { get; set; }
    
    public DateTime? HmerominiaLixisEggyisis { get; set; }
    
    public decimal? PosoPoinikisRitras { get; set; }
    
    public string? ParatiriseisPinikisRitras { get; set; }
    
    public string? TroposEpilisisDiaforon { get; set; }
    
    public string? Perigrafi { get; set; }
    
    public string? Sxolia { get; set; }
    
    /// <summary>
    /// DefaultValue is component-model metadata; a Simvasi created in code still starts with
    /// IsEnabled false until it is set.
    /// </summary>
    [Column("isEnabled")]
    [DefaultValue(true)]
    public bool IsEnabled { get; set; }
    
    public int AA { get; set; }
    
    public decimal? PosoKatakirosis { get; set; }
    
    /// <summary>
    /// The property name differs from the EtosID column it maps to, so SQL uses EtosID while LINQ
    /// uses EtosEnarxisId; the EtosEnarxis navigation names this property.
    /// </summary>
    [Column("EtosID")]
    public int EtosEnarxisId { get; set; }
    
    [Column("KatigoriaID")]
    public int? KatigoriaId { get; set; }
    
    [Column("ProsforaID")]
    public int? ProsforaId { get; set; }
    
    public string? TrapezaEggyisis { get; set; }
    
    public string? Nomologia { get; set; }
    
    [Column("DiavgeiaID")]
    public Guid? DiavgeiaId { get; set; }
    
    public int? DiavgeiaStatus { get; set; }
    
    [Column("DiavgeiaADA")]
    public string? DiavgeiaADA { get; set; }
    
    public string? DiavgeiaStatusMsg { get; set; }
    
    public DateTime? DiavgeiaDate { get; set; }
    
    public string? ArithmosProtokollou { get; set; }
    
    public DateTime? HmerominiaProtokolou { get; set; }
    
    public decimal? PosoFPA { get; set; }
    
    /// <summary>
    /// The column is spelled ProtogenesAithmaId while the property is ProtogenesAitimaId; the
    /// Column string is what must match the database.
    /// </summary>
    [Column("ProtogenesAithmaId")]
    public int? ProtogenesAitimaId { get; set; }
    
    public bool? ProsforaSync { get; set; }
    
    public string? ADAM { get; set; }
    
    public DateTime? HmerominiaEnarxis { get; set; }
    
    public string? IdiotitaYpografon { get; set; }
    
    [Column("TmimaID")]
    public int? TmimaId { get; set; }
    
    [Column("YpalilosID")]
    public int? YpalilosId { get; set; }
    
    public decimal? PosoKatakirosisMeFpa { get; set; }
    
    [ForeignKey("EtosEnarxisId")]
    public EtosSynergasia EtosEnarxis { get; set; }
    
    [ForeignKey("YpalilosId")]
    public Ypalilos Ypalilos { get; set; }
    
    [ForeignKey("TmimaId")]
    public Tmima Tmima { get; set; }
    
    [ForeignKey("KatigoriaId")]
    public KatigoriaSimvasis KatigoriaSimvasis { get; set; }
    
    [ForeignKey("ProtogenesAitimaId")]
    public Diagonismos ProtogenesAitima { get; set; }
    
    /// <summary>
    /// Qualified with Prosfores even though that namespace is imported; ProsforaId is nullable, so
    /// a Simvasi can exist with no Prosfora.
    /// </summary>
    [ForeignKey("ProsforaId")]
    public Prosfores.Prosfora Prosfora { get; set; }
    
    /// <summary>
    /// Paired with SimvasiEggrafi.Simvasi, whose SimvasiId is non-nullable, so every line belongs
    /// to exactly one Simvasi.
    /// </summary>
    [InverseProperty("Simvasi")]
    public IList<SimvasiEggrafi> Eggrafes { get; set; } = new List<SimvasiEggrafi>();

    [InverseProperty("Simvasi")]
    public IList<Simvasi_Synalasomenos> SynalasomenoiSimvasis { get; set; } = new List<Simvasi_Synalasomenos>();
}
