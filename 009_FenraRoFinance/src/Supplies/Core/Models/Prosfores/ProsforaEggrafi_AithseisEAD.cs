/*
 * Join row between a ProsforaEggrafi line and an AitisiEad, also tagged with an EtosSynergasia
 * year. All three foreign keys are non-nullable ints, so each row needs all three parents.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Prosfores;

[Table("ProsforaEggrafi_AithseisEAD")]
public class ProsforaEggrafi_AithseisEAD
{
    [Key]
    [Column("ID")]
    public int Id { get; set; }
    
    [Column("ProsforaEggrafiID")]
    public int ProsforaEggrafiId { get; set; }
    
    [Column("AithshID")]
    public int AithshId { get; set; }
    
    [Column("EtosID")]
    public int EtosId { get; set; }
    
    [ForeignKey("EtosId")]
    public EtosSynergasia EtosSynergasia { get; set; }
    
    [ForeignKey("ProsforaEggrafiId")]
    public ProsforaEggrafi ProsforaEggrafi { get; set; }
    
    [ForeignKey("AithshId")]
    public AitisiEad Aitisi { get; set; }
}
