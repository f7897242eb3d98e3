/*
 * Lookup row of the Dikaiologitiko table with three optional ids whose column names match fields
 * on Diagonismos: EidosDiagonismouID, TroposAksiologisisID and TroposAnadeixisID. None is declared
 * as a navigation, so any matching is done outside this type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("Dikaiologitiko")]
    public class Dikaiologitiko
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        public string? Perigrafi { get; set; }

        [Column("EidosDiagonismouID")]
        public int? EidosDiagonismouId { get; set; }

        [Column("TroposAksiologisisID")]
        public int? TroposAksiologisisId { get; set; }

        [Column("TroposAnadeixisID")]
        public int? TroposAnadeixisId { get; set; }
    }
}
