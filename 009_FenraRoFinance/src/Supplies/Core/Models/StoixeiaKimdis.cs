/*
 * Read model over the view vProtogenesEggrafi_AdamEgkriseon, keyed by DiagonismosEggrafiID, that
 * gives an optional ADAM code and posting date for a DiagonismosEggrafi.
 */
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    [Table("vProtogenesEggrafi_AdamEgkriseon")]
    public class StoixeiaKimdis
    {
        [Key]
        [Column("DiagonismosEggrafiID")]
        public int Id { get; set; }

        public string? Adam { get; set; }

        public DateTime? HmerominiaAnartisis { get; set; }

        /// <summary>
        /// The key is also the foreign key, so each row matches the DiagonismosEggrafi with the
        /// same id.
        /// </summary>
        [ForeignKey(nameof(Id))]
        public DiagonismosEggrafi Eggrafi { get; set; }
    }
}
