/*
 * Maps one row of the SeiraApodeixhsEsodon table, keyed by column SeiraID, with two optional links
 * to TrapezikosLogariasmos.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("SeiraApodeixhsEsodon")]
    public class SeiraApodeixhsEsodon
    {
        [Column("SeiraID")]
        [Key]
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        [Column("einaiXeirografh")]
        public bool? EinaiXeirografh { get; set; }
        [Column("isPos")]
        public bool? IsPos { get; set; }
        public decimal? PosostoPromithias { get; set; }
        public decimal? PosoPromithias { get; set; }
        /// <summary>
        /// Both account ids refer to the same TrapezikosLogariasmos type. The ForeignKey attributes
        /// below pair each id with its own navigation. Both ids are nullable, so either link may be
        /// absent.
        /// </summary>
        [Column("TrapezikosLogariasmosID")]
        public int? TrapezikosLogariasmosId { get; set; }
        [Column("TrapezikosLogariasmosPosID")]
        public int? TrapezikosLogariasmosPosId { get; set; }

        [ForeignKey("TrapezikosLogariasmosId")]
        public TrapezikosLogariasmos TrapezikosLogariasmos { get; set; }
        [ForeignKey("TrapezikosLogariasmosPosId")]
        public TrapezikosLogariasmos TrapezikosLogariasmosPos { get; set; }


    }
}
