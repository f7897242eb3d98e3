/*
 * Entity for the EFARMOGES table: an int key in EfarmogiID and a Perigrafi text column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("EFARMOGES")]
public class Efarmogi
{
    [Key]
    [Column("EfarmogiID")]
    public int Id { set; get; }

    [Column("Perigrafi")]
    public string Perigrafi { set; get; }
}
