/*
 * Lookup row of the EIDOSAXIOGRAFOU table that maps the prefixed columns EidosAxiografouID and
 * EidosAxiografouPerigrafh to the shorter properties Id and Perigrafi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis
{
    [Table("EIDOSAXIOGRAFOU")]
    public class EidosAxiografouExodon
    {
        [Key]
        [Column("EidosAxiografouID")]
        public int Id { get; set; }

        [Column("EidosAxiografouPerigrafh")]
        public string? Perigrafi { get; set; }
    }
}
