/*
 * Join row from a SimvasiEggrafi to an AitisiEad, with a year and a Poso amount. Unlike its
 * ProsforaEggrafi counterpart, AitisiId and EtosId are nullable here, so only the SimvasiEggrafi
 * link is required. The class is spelled Aitiseis while its table is spelled Aithseis.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis;

[Table("SimvasiEggrafi_AithseisEAD")]
public class SimvasiEggrafi_AitiseisEAD
{
    [Key]
    [Column("ID")]
    public int Id { get; set; }

    [Column("SimvasiEggrafiID")]
    public int SimvasiEggrafiId { get; set; }

    [Column("AithshID")]
    public int? AitisiId { get; set; }

    [Column("EtosID")]
    public int? EtosId { get; set; }

    /// <summary>
    /// A plain int stored beside EtosId, with no foreign key on it.
    /// </summary>
    public int? Etos { get; set; }

    public decimal? Poso { get; set; }
    
    [ForeignKey("EtosId")]
    public EtosSynergasia EtosSynergasia { get; set; }
    
    [ForeignKey("AitisiId")]
    public AitisiEad AitisiEad { get; set; }
    
    [ForeignKey("SimvasiEggrafiId")]
    public SimvasiEggrafi SimvasiEggrafi { get; set; }
}
