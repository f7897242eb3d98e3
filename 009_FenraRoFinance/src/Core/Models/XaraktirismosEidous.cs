/*
 * Maps a row of XarakthrismosEidous, a spelling that differs from the class name, so the Table and
 * Column attributes carry the database names; the row holds flags, a prefix and optional links to
 * other ids.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Finance.Core.Models.Options;
using Newtonsoft.Json;
using FenraRo.Core.Domain;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("XarakthrismosEidous")]
    public class XaraktirismosEidous {
        [Key]
        [Column("XarakthrismosEidousID")]
        public int Id { get; set; }

        [Column("Perigrafh")]
        public string Perigrafi { get; set; }

        [Column("reserved")]
        public bool? IsReserved { get; set; }

        [Column("Prefix")]
        public string Prefix { get; set; }

        /// <summary>
        /// An id only, with no navigation property to load the related row.
        /// </summary>
        [Column("XaraktirismosForouID")]
        public int? XaraktirismosForouId { get; set; }

        [Column("isEikoniko")]
        public bool? IsEikoniko { get; set; }

        /// <summary>
        /// IsEsoda and IsExoda are separate nullable columns, so the model allows both, either or
        /// neither of them to be true.
        /// </summary>
        [Column("isEsoda")]
        public bool? IsEsoda { get; set; }

        [Column("isExoda")]
        public bool? IsExoda { get; set; }

        /// <summary>
        /// Κατηγορία Λογιστικού Βιβλίου Εξόδων
        /// </summary>
        [Column("KatigoriaVivliouExodonID")]
        public int? KatigoriaVivliouExodonId { get; set; }

        /// <summary>
        /// Κατηγορία Λογιστικού Βιβλίου Εσόδων
        /// </summary>
        [Column("KatigoriaVivliouEsodonID")]
        public int? KatigoriaVivliouEsodonId { get; set; }
    }
}
