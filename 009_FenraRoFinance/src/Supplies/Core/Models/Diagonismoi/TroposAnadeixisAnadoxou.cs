/*
 * Lookup row of the TroposAnadeixis table, whose name differs from the class. The lower-case
 * reserved column maps to a nullable Reserved flag, so an unset value reads as null.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("TroposAnadeixis")]
    public class TroposAnadeixisAnadoxou
    {
        [Key]
        [Column("TroposAnadeixisID")]
        public int Id { get; set; }

        public string? Perigrafi { get; set; }

        [Column("reserved")]
        public bool? Reserved { get; set; }
    }
}
