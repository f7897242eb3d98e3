/*
 * Lookup row whose Id maps to the KatigoriaID column; Simvasi.KatigoriaId points at it and may be
 * null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis;

[Table("KatigoriaSimvasis")]
public class KatigoriaSimvasis
{
    [Key]
    [Column("KatigoriaID")]
    public int Id { get; set; }
    
    public string Perigrafi { get; set; }
}
