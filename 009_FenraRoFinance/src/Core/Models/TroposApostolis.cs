/*
 * Maps a two-column lookup row of TroposApostolis, where the Column attributes link Id and
 * Perigrafi to TroposApostolisID and TroposApostolisPerigrafi.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Core.Domain;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("TroposApostolis")]
    public class TroposApostolis {
        [Key]
        [Column("TroposApostolisID")]
        public int Id { get; set; }

        [Column("TroposApostolisPerigrafi")]
        public string Perigrafi { get; set; }
    }
}
