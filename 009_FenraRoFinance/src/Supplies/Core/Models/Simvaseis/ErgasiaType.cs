/*
 * Lookup row of ID and description, referenced from SimvasiEggrafi.ErgasiaTypeId and held as a
 * plain ID on ProsforaEggrafi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Simvaseis;

[Table("ErgasiaType")]
public class ErgasiaType
{
    [Key]
    [Column("ID")]
    public int Id { get; set; }
    
    public string Perigrafi { get; set; }
}
