/*
 * Maps a Dikaiologitika entry of a Diagonismos. Its non-nullable DiagonismosId ties each row to
 * one Diagonismos, and with no Table attribute the table name comes from the data context.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{

    public class DiagonismosDikaiologitiko
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        public string? Perigrafi { get; set; }

        [Column("DiagonismosID")]
        public int DiagonismosId { get; set; }

        [ForeignKey("DiagonismosId")]
        public Diagonismos? Diagonismos { get; set; }
    }
}
