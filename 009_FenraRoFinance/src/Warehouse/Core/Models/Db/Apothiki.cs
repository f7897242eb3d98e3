/*
 * Maps the Apothiki table to a class whose properties are tied to their columns through Column
 * attributes. It has an optional link to a Ypalilos and the collection of XorosApothikefsis rows
 * that point back at it.
 */
using FenraRo.Finance.Core.Models;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Warehouse.Core.Models.Db
{
    [Table("Apothiki")]
    public class Apothiki
    {
        [Key]
        [Column("ApothikiID")]
        public int Id { get; set; }

        [Column("AA")]
        public string AA { get; set; }

        [Column("Perigrafh")]
        public string Perigrafi { get; set; }

        [Column("Thl")]
        public string Telephone { get; set; }

        [Column("Fax")]
        public string Fax { get; set; }

        /// <summary>
        /// The column name contains a hyphen, which a property name cannot, so the Column string is
        /// the only thing tying the two together.
        /// </summary>
        [Column("e-mail")]
        public string Email { get; set; }

        [Column("ApothikariosID")]
        public int? ApothikariosId { get; set; }
        [ForeignKey("ApothikariosId")]
        public Ypalilos Apothikarios { get; set; }

        [Column("Diefthinsi")]
        public string Diefthinsi { get; set; }

        /// <summary>
        /// Pairs with XorosApothikefsis.Apothiki, not with the Apothiki link on
        /// DeltioApothikisEggrafi. It starts as an empty list, so items can be added to a new
        /// instance without a null check.
        /// </summary>
        [InverseProperty("Apothiki")]
        public IList<XorosApothikefsis> XoroiApothikefsis { get; set; } = new List<XorosApothikefsis>();
    }
}
