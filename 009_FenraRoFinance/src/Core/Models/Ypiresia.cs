/*
 * Maps table Ypiresia with an optional link to a Ypalilos and a list of its Tmima rows.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models
{
    [Table("Ypiresia")]
    public class Ypiresia
    {
        /// <summary>
        /// Starting Tmimata as an empty list lets new instances add items without a null check.
        /// </summary>
        public Ypiresia()
        {
            Tmimata = new List<Tmima>();
        }

        [Column("YpiresiaID")]
        [Key]
        public int Id { get; set; }

        [Column("YpiresiaPerigrafi")]
        public string Perigrafi { get; set; }

        [Column("YpalilosID")]
        public int? YpalilosId { get; set; }

        public int? Arithmos { get; set; }

        /// <summary>
        /// InverseProperty pairs this list with Tmima.Ypiresia, so Entity Framework treats both
        /// sides as one relationship.
        /// </summary>
        [InverseProperty(nameof(Tmima.Ypiresia))]
        public List<Tmima> Tmimata { get; set; }

        /// <summary>
        /// This navigation is bound to the nullable YpalilosId, so a Ypiresia may have no Ypalilos.
        /// </summary>
        [ForeignKey(nameof(YpalilosId))]
        public Ypalilos Ypalilos { get; set; }
    }
}
