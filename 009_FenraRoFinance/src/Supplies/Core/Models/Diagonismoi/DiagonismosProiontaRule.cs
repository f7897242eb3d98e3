/*
 * Maps a row of the DiagonismosProiontaRules table that belongs to one Diagonismos through its
 * non-nullable DiagonismosId and is paired with Diagonismos.ProiontaRules. KaXorisYpiresia is held
 * as free text.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("DiagonismosProiontaRules")]
    public class DiagonismosProiontaRule
    {
        [Key]
        [Column("Id")]
        public int Id { get; set; }

        [Column("DiagonismosID")]
        public int DiagonismosId { get; set; }

        [ForeignKey("DiagonismosId")]
        public Diagonismos? Diagonismos { get; set; }

        public string? KaXorisYpiresia { get; set; }

    }
}
