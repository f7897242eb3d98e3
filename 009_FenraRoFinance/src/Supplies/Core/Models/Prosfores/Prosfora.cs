/*
 * Entity class for one Prosfora row, mapped with EF Core data annotations. A Prosfora owns a list
 * of ProsforaEggrafi lines and a list of ProsforaSynalasomenos links, and each child points back
 * through its own ProsforaID foreign key. Nearly every scalar is nullable; only the key, AA and
 * EtosID must always hold a value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Prosfores;

[Table("Prosfora")]
public class Prosfora
{
    /// <summary>
    /// Both collection properties already have initializers, which run before this body; the body
    /// then swaps in fresh empty lists, so a new instance never starts with null collections and
    /// children can be added to them at once.
    /// </summary>
    public Prosfora()
    {
        Synalasomenoi = new List<ProsforaSynalasomenos>();
        Eggrafes = new List<ProsforaEggrafi>();
    }

    [Key]
    public int ProsforaID { get; set; }
    
    public DateTime? Hmerominia { get; set; }
    
    public DateTime? HmerominiaLixis { get; set; }
    
    public string? Perigrafi { get; set; }
    
    public string? Sxolia { get; set; }
    
    public int AA { get; set; }
    
    /// <summary>
    /// The property is PascalCase but the column name starts lowercase; SQL uses the Column name,
    /// so renaming the property alone keeps the mapping intact.
    /// </summary>
    [Column("isEpilachousa")]
    public bool? IsEpilachousa { get; set; }
    
    /// <summary>
    /// Non-nullable int, so every row must carry a year ID; unlike DiagonismosID it sits beside no
    /// other Diagonismos fields.
    /// </summary>
    public int EtosID { get; set; }
    
    public int? DiagonismosID { get; set; }
    
    public int? DiagonismosScore { get; set; }
    
    public bool? DiagonismosDikaiologitikaCompleted { get; set; }
    
    public string? EnosiPromitheutonPerigrafi { get; set; }
    
    public int? DiagonismosAA { get; set; }
    
    public DateTime? HmerominiaEnarxis { get; set; }
    
    [Column("hasTexnikiProsfora")]
    public bool? HasTexnikiProsfora { get; set; }
    
    public Guid? DiavgeiaID { get; set; }
    
    public int? DiavgeiaStatus { get; set; }
    
    public string? DiavgeiaADA { get; set; }
    
    public string? DiavgeiaStatusMsg { get; set; }
    
    public DateTime? DiavgeiaDate { get; set; }
    
    public decimal? PosoProsforas { get; set; }
    
    public decimal? MesiEktpwsi { get; set; }
    
    public string? ArithmosProtokollou { get; set; }
    
    public DateTime? HmerominiaProtokolou { get; set; }

    [Column("isAkyrh")]
    public bool? IsAkyrh { get; set; }
    
    public string? AitiologiaAkyrwsis { get; set; }
    
    [Column("isXeirografh")]
    public bool? IsXeirografh { get; set; }
    
    public int? AAProsforasDiagonismou { get; set; }
    
    /// <summary>
    /// InverseProperty ties this list to ProsforaEggrafi.Prosfora, so both ends form one
    /// relationship keyed by ProsforaEggrafi.ProsforaID rather than two separate ones.
    /// </summary>
    [InverseProperty("Prosfora")]
    public IList<ProsforaEggrafi> Eggrafes { get; set; } = new List<ProsforaEggrafi>();
    
    /// <summary>
    /// Paired the same way with ProsforaSynalasomenos.Prosfora and its ProsforaID.
    /// </summary>
    [InverseProperty("Prosfora")]
    public IList<ProsforaSynalasomenos> Synalasomenoi { get; set; } = new List<ProsforaSynalasomenos>();
}
