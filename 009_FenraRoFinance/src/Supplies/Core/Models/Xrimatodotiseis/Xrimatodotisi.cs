/*
 * Entity for a funding record in Xrimatodotiseis, with a description, type, year, optional source
 * and related ids. Its two collections are the inverse sides of the Xrimatodotisi navigation on
 * XrimatodotisiKA and XrimatodotiseisKAEsodon. This gives each funding record one list of
 * expense-code lines and one list of revenue-code lines. Both lists start empty rather than null.
 */
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Xrimatodotiseis
{
    [Table("Xrimatodotiseis")]
    public class Xrimatodotisi
    {
        public Xrimatodotisi()
        {

        }

        [Key]
        [Column("ID")]
        public int Id { get; set; }

        public string? Perigrafi { get; set; }

        /// <summary>
        /// Declared short, so the column holds 16-bit values, unlike the int ids next to it.
        /// </summary>
        [Column("TiposXrimatodotisisID")]
        public short? TiposXrimatodotisisId { get; set; }

        /// <summary>
        /// Apart from the key, this is the only non-nullable id.
        /// </summary>
        [Column("EtosID")]
        public int EtosId { get; set; }

        [Column("GenLogID")]
        public long? GenLogId { get; set; }

        [Column("EnarxiID")]
        public int? EnarxiId { get; set; }

        public bool? isOld { get; set; }

        [Column("PigiXrimatodotisisID")]
        public int? PigiXrimatodotisisId { get; set; }

        [InverseProperty(nameof(XrimatodotisiKA.Xrimatodotisi))]
        public List<XrimatodotisiKA> Eggrafes { get; set; } = new();

        [InverseProperty(nameof(XrimatodotiseisKAEsodon.Xrimatodotisi))]
        public List<XrimatodotiseisKAEsodon> EggrafesKaEsodon { get; set; } = new();
    }
}
