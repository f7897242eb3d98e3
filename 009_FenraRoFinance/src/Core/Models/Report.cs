/*
 * Entity for the Eggrafa table; TiposEggrafouID is read as the TiposEggrafou enum that
 * ReportMapper keys on.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using FenraRo.Finance.Core.Abstractions.Printing;

namespace FenraRo.Finance.Core.Models;

[Table("Eggrafa")]
public class Report
{
    [Key]
    [Column("EggrafoID")]
    public int Id { set; get; }

    [Column("Common")]
    public bool? IsCommon { set; get; }

    [Column("isDefault")]
    public bool? IsDefault { set; get; }

    [Column("Perigrafi")]
    public string Perigrafi { set; get; }

    [Column("ReportName")]
    public string ReportName { set; get; }

    /// <summary>
    /// Typed as the enum, so a number in the column with no named enum member still loads but
    /// matches no named value.
    /// </summary>
    [Column("TiposEggrafouID")]
    public TiposEggrafou TiposEggrafouId { set; get; }

    [Column("Prototype")]
    public bool? Prototype { set; get; }
}
