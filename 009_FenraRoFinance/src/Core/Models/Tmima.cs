/*
 * Maps a Tmima row whose key and description live in the TmimaID and TmimaPerigrafi columns,
 * optionally linked to a Ypiresia.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Core.Domain;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("Tmima")]
    public class Tmima {
        [Column("TmimaID")]
        [Key]
        public int Id { get; set; }

        [Column("TmimaPerigrafi")]
        public string Perigrafi { get; set; }

        [Column("YpalilosID")]
        public int? YpalilosId { get; set; }

        public int? Arithmos { get; set; }

        [Column("YpiresiaID")]
        public int? YpiresiaId { get; set; }

        /// <summary>
        /// YpiresiaId is nullable, so a Tmima may exist with no Ypiresia, and this navigation then
        /// stays null.
        /// </summary>
        [ForeignKey("YpiresiaId")]
        public Ypiresia Ypiresia { get; set; }
    }
}
