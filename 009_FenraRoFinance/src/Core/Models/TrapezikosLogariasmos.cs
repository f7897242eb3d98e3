/*
 * Maps an account row in TrapezikoiLogariasmoi that must point at one Trapeza through the
 * non-nullable TrapezaID, and implements IEntity and IEntity<int>.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Core.Domain;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("TrapezikoiLogariasmoi")]
    public class TrapezikosLogariasmos : IEntity, IEntity<int> {
        [Key]
        [Column("TrapezikosLogariasmosID")]
        public int Id { get; set; }

        [Column("TrapezikosLogariasmosArithmos")]
        public string Arithmos { get; set; }
        public int TrapezaID { get; set; }

        [ForeignKey("TrapezaID")]
        public Trapeza Trapeza { get; set; }
        public string Sxolia { get; set; }
        /// <summary>
        /// Nullable, so a row can carry true, false or no value.
        /// </summary>
        public bool? Energo { get; set; }
        public string IBAN { get; set; }

        public bool IsTransient() { return true; }
    }
}
