/*
 * Entity for one expense-code line of a Xrimatodotisi. It mirrors XrimatodotiseisKAEsodon but
 * points to ExodaKAID and has no carried-over remainder.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Xrimatodotiseis
{
    [Table("XrimatodotiseisKA")]
    public class XrimatodotisiKA
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("XrimatodotisiID")]
        public int? XrimatodotisiId { get; set; }

        /// <summary>
        /// A long id, the same type that EadDetails uses for KAID.
        /// </summary>
        [Column("ExodaKAID")]
        public long? ExodaKaId { get; set; }

        public decimal? Poso { get; set; }
        public decimal? Pososto { get; set; }

        [ForeignKey(nameof(XrimatodotisiId))]
        public Xrimatodotisi Xrimatodotisi { get; set; }
    }
}
