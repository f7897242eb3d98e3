/*
 * EF Core entity for the EidosMetrouEispraxhs table, keyed by the int ID column.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("EidosMetrouEispraxhs")]
    public class EidosMetrouEispraxhs
    {
        [Column("ID")]
        [Key]
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        /// <summary>
        /// This flag is nullable, so a row may leave it unset.
        /// </summary>
        public bool? Anagkastiko { get; set; }
    }
}
