/*
 * Maps a bank row in the Trapezes table, whose column names TrapezaID and TrapezaPerigrafi differ
 * from the property names Id and Perigrafi, and exposes it through IEntity and IEntity<int>.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Core.Domain;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("Trapezes")]
    public class Trapeza : IEntity, IEntity<int> {
        [Column("TrapezaID")]
        [Key]
        public int Id { get; set; }

        [Column("TrapezaPerigrafi")]
        public string Perigrafi { get; set; }

        /// <summary>
        /// Nullable, so besides true and false a row may hold no value at all.
        /// </summary>
        [Column("isMetrita")]
        public bool? IsMetrita { get; set; }

        [Column("BIC")]
        public string Bic { get; set; }

        [Column("AFM")]
        public string Afm { get; set; }

        [Column("Diefthinsi")]
        public string Diefthinsi { get; set; }

        public bool IsTransient() { return true; }
    }
}
