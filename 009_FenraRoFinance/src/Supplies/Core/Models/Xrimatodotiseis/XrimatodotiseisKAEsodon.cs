/*
 * Entity for one revenue-code line of a Xrimatodotisi, with an optional amount, an optional
 * percentage and an optional remainder carried over.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Xrimatodotiseis
{
    [Table("XrimatodotiseisKAEsodon")]
    public class XrimatodotiseisKAEsodon
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        /// <summary>
        /// Nullable, yet it is the link the parent's EggrafesKaEsodon collection follows through
        /// InverseProperty.
        /// </summary>
        [Column("XrimatodotisiID")]
        public int? XrimatodotisiId { get; set; }

        /// <summary>
        /// A long id with no navigation property in this class.
        /// </summary>
        [Column("EsodaKAID")]
        public long? EsodaKaId { get; set; }

        public decimal? Poso { get; set; }
        public decimal? Pososto { get; set; }
        public decimal? YpoloipoApoMetafora { get; set; }

        [ForeignKey(nameof(XrimatodotisiId))]
        public Xrimatodotisi Xrimatodotisi { get; set; }

    }
}
