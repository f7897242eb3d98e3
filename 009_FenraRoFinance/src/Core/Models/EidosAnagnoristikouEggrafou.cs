/*
 * Entity for EidosAnagnoristikouEggrafou; its key is a short, so any value referring to it must
 * fit in a short.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("EidosAnagnoristikouEggrafou")]
public class EidosAnagnoristikouEggrafou
{
    [Key]
    [Column("EidosAnagnoristikouEggrafouID")]
    public short Id { set; get; }

    [Column("EidosAnagnoristikouEggrafouPerigrafi")]
    public string Perigrafi { set; get; }

}
