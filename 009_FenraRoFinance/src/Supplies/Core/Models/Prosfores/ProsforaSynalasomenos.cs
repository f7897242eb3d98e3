/*
 * Link row between a Prosfora and a Synalasomenos. With no [Table] or [Key] attribute, EF Core
 * takes the table name by convention and uses Id as the key.
 */
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Supplies.Core.Models.Prosfores;

public class ProsforaSynalasomenos
{
    [Column("ID")]
    public int Id { get; set; }
    
    public int ProsforaID { get; set; }
    
    public int SynalasomenosID { get; set; }

    [ForeignKey("ProsforaID")]
    public Prosfora? Prosfora { get; set; }
    
    [ForeignKey("SynalasomenosID")]
    public Synalasomenos? Synalasomenos { get; set; }
}
