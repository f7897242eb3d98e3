/*
 * One part of a Xep, tying an Entalthen amount to a ProionParastatikou and optionally to
 * XrimatodotisiId and AntapodotikotitaId, which are held as plain ints. It has no [Table]
 * attribute, so its table name comes from EF Core convention.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Finance.Supplies.Core.Models.Apodeixeis;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;

namespace FenraRo.Finance.Supplies.Core.Models.XEP;

public class MerosParastatikou
{
    [Key]
    [Column("MerosParastatikouID")]
    public int Id { get; set; }
    
    public decimal Entalthen { get; set; }
    
    /// <summary>
    /// Nullable, so a part can exist with no Xep; the Xep navigation resolves through this property
    /// to the XEPID column.
    /// </summary>
    [Column("XEPID")]
    public int? XepId { get; set; }

    [Column("ExProionParastatikouID")]
    public int? ExProionParastatikouId { get; set; }
    
    [Column("XrimatodotisiID")]
    public int? XrimatodotisiId { get; set; }
    
    [Column("AntapodotikotitaID")]
    public int? AntapodotikotitaId { get; set; }
    
    [Column("PosostoEpiKA")]
    public decimal? PosostoEpiKA { get; set; }
    
    [ForeignKey("XepId")]
    public Xep Xep { get; set; }
    
    [ForeignKey("ExProionParastatikouId")]
    public ProionParastatikou ProionParastatikou { get; set; }
    
    /// <summary>
    /// No InverseProperty is set, so EF Core pairs this list with its inverse by convention.
    /// </summary>
    public IList<MerosMerousParastatikou> MeroiMerousParastatikou { get; set; } = new List<MerosMerousParastatikou>();
}
