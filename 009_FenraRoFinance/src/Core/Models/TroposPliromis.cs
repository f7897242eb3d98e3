/*
 * Maps a two-column lookup row; the description column is spelled TroposPliromisPerigrafis, so the
 * Column attribute is what maps it onto Perigrafi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("TroposPliromis")]
    public class TroposPliromis {
        [Key]
        [Column("TroposPliromisID")]
        public int Id { get; set; }

        [Column("TroposPliromisPerigrafis")]
        public string Perigrafi { get; set; }
    }
}
