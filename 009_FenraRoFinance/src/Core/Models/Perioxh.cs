/*
 * Entity for Perioxes with a long key and an optional OrganikiMonadaId, null when no value is set.
 */
using System.ComponentModel.DataAnnotations.Schema;

using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("Perioxes")]
public class Perioxh
{
    [Column("PerioxhID")]
    [Key]
    public long Id { set; get; }
    public string Perigrafi { set; get; }
    [Column("OrganikiMonadaID")]
    public int? OrganikiMonadaId { get; set; }
}
