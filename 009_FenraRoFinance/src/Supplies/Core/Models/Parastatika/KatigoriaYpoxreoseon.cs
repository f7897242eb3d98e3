/*
 * Maps table KatigoriaYpoxreoseon: an integer primary key in column ID plus a Perigrafi string.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("KatigoriaYpoxreoseon")]
    public class KatigoriaYpoxreoseon
    {
        [Column("ID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public string Perigrafi { get; set; }
    }
}
