/*
 * Lookup row of the EidosDiagonismou table. Its optional TroposAnadeixisId uses the same column
 * name as the key of TroposAnadeixisAnadoxou, but no link is declared.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("EidosDiagonismou")]
    public class EidosDiagonismou
    {
        [Key]
        [Column("EidosDiagonismouID")]
        public int Id { get; set; }

        public string? Perigrafi { get; set; }

        [Column("TroposAnadeixisID")]
        public int? TroposAnadeixisId { get; set; }
    }
}
