/*
 * Maps the DiagonismosDimosiefsi table, whose name differs from the class. Each row belongs to one
 * Diagonismos through a non-nullable DiagonismosId and is paired with Diagonismos.Dimosiefseis.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("DiagonismosDimosiefsi")]
    public class Dimosiefsi
    {
        [Key]
        [Column("DimosiefsiID")]
        public int Id { get; set; }

        [Column("DiagonismosID")]
        public int DiagonismosId { get; set; }

        public string? Perigrafi { get; set; }

        public DateTime? HmerominiaDimosiefsis { get; set; }

        public string? ArithmosParastatikou { get; set; }

        public DateTime? HmerominiaPlirwmis { get; set; }

        [ForeignKey("DiagonismosId")]
        public Diagonismos Diagonismos { get; set; }
    }
}
