/*
 * Entity Framework entity for one row of the PliroteoAxiografo table. Column attributes rename
 * several properties, and properties without one map to columns of the same name. The int IDs are
 * stored as plain foreign-key values. Only ApodeixhId and TrapezikosLogariasmosId are tied to
 * navigation properties.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis;

[Table("PliroteoAxiografo")]
public class PliroteoAxiografo
{
    [Key]
    [Column("ID")]
    public int Id { get; set; }

    public int EidosAxiografouID { get; set; }

    [Column("TrapezikosLogariasmosID")]
    public int TrapezikosLogariasmosId { get; set; }

    /// <summary>
    /// [Required] makes the column non-nullable in the model despite the nullable string, and
    /// MaxLength 20 matches the varchar(20) type.
    /// </summary>
    [Required]
    [MaxLength(20)]
    [Column("AxiografoArithmos", TypeName = "varchar(20)")]
    public string? Arithmos { get; set; }

    [Required]
    [Column("AxiografoEkdotis")]
    public string? Ekdotis { get; set; }

    [Column("AxiografoHmEkdoshs")]
    public DateTime HmeromhniaEkdosis { get; set; }

    /// <summary>
    /// Nullable, unlike the issue date above, so a row may lack this date.
    /// </summary>
    [Column("AxiografoHmExoflisis")]
    public DateTime? HmeromhniaExoflisis { get; set; }

    [Column("AxiografoPoso", TypeName = "decimal(18,2)")]
    public decimal Poso { get; set; }

    [Column("AxiografoDikaiouxos")]
    public string? Dikaiouxos { get; set; }

    [Column("SynalasomenosID")]
    public int? SynalasomenosId { get; set; }

    [Column("EtosID")]
    public int? EtosId { get; set; }

    /// <summary>
    /// With no Column attribute, these map to columns named exactly as the properties.
    /// </summary>
    public int? ApodeixhAA { get; set; }
    public int? ApodeixhEtosID { get; set; }

    [Column("ApodeixhID")]
    public int? ApodeixhId { get; set; }

    [Column("ExtreId")]
    public int? ExtreID { get; set; }

    public int? AxiografoKatastasiParalavisID { get; set; }

    public bool? AxiografoKatastasiParalavisYpografi { get; set; }

    /// <summary>
    /// Stays null whenever ApodeixhId is null.
    /// </summary>
    [ForeignKey("ApodeixhId")]
    public ApodeixiExodon? Apodeixi { get; set; }

    [ForeignKey("TrapezikosLogariasmosId")]
    public TrapezikosLogariasmos? TrapezikosLogariasmos { get; set; }

    /// <summary>
    /// Paired with MerosMerousParastatikou.PliroteoAxiografo, so EF treats both ends as one
    /// relationship.
    /// </summary>
    [InverseProperty(nameof(MerosMerousParastatikou.PliroteoAxiografo))]
    public List<MerosMerousParastatikou>? EggrafesMerosMerousParastatikou { get; set; }

}
