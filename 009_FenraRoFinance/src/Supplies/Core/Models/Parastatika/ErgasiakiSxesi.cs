/*
 * Maps table ErgasiakiSxesi: an integer primary key in column ID and a Perigrafi string.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ErgasiakiSxesi")]
    public class ErgasiakiSxesi
    {
        [Column("ID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int ID { get; set; }

        public string Perigrafi { get; set; }
    }
}
