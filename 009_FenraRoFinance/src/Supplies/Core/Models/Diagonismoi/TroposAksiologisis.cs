/*
 * Lookup row of the Diagonismos_TroposAksiologisis table. Diagonismos and Dikaiologitiko store a
 * TroposAksiologisisID value but declare no navigation to it.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("Diagonismos_TroposAksiologisis")]
    public class TroposAksiologisis
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        public string? Perigrafi { get; set; }

    }
}
