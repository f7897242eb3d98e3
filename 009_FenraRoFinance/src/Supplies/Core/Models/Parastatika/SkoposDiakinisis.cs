/*
 * Maps table SkoposDiakinisis: an integer primary key column SkoposDiakinisisID and a
 * SkoposDiakinisisPerigrafi string, matching Parastatiko.SkoposDiakinisisId.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Parastatika
{
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("SkoposDiakinisis")]
    public class SkoposDiakinisis
    {
        [Column("SkoposDiakinisisID")]
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }


        public string SkoposDiakinisisPerigrafi { get; set; }

    }
}
