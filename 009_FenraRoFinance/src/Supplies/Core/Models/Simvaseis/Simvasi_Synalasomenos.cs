/*
 * Join row linking one Simvasi to one Synalasomenos; both foreign keys are non-nullable, and
 * Simvasi.SynalasomenoiSimvasis is the list side of the Simvasi link. Id is the row's own key,
 * separate from the two foreign keys.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis;

[Table("Simvasi_Synalasomenos")]
public class Simvasi_Synalasomenos
{
    [Key]
    [Column("ID")]
    public int Id { get; set; }

    [Column("SynalasomenosID")]
    public int SynalasomenosId { get; set; }
    
    [Column("SimvasiID")]
    public int SimvasiId { get; set; }

    [ForeignKey("SynalasomenosId")]
    public Synalasomenos Synalasomenos { get; set; }
    
    [ForeignKey("SimvasiId")]
    public Simvasi Simvasi { get; set; }
}
