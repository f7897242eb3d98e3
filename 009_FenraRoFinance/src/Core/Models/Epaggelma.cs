/*
 * Entity for Epaggelma mapping EpaggelmaID and EpaggelmaPerigrafi onto the shorter names Id and
 * Perigrafi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("Epaggelma")]
public class Epaggelma
{
    [Key]
    [Column("EpaggelmaID")]
    public int Id { set; get; }

    [Column("EpaggelmaPerigrafi")]
    public string Perigrafi { set; get; }
}
