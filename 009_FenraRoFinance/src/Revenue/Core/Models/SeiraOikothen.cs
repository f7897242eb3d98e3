/*
 * Maps the SeiraOikothen table, keyed by SeiraID. Perigrafi is stored in the column named Seira,
 * not in a Perigrafi column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("SeiraOikothen")]
    public class SeiraOikothen
    {
        [Column("SeiraID")]
        [Key]
        public int Id { get; set; }
        [Column("Seira")]
        public string Perigrafi { get; set; }

        [Column("einaiXeirografh")]
        public bool? EinaiXeirografh { get; set; }
    }
}
