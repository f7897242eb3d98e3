/*
 * Entity for a decision with a description, an optional number, issue and expiry dates, and a
 * start year with an optional end year. ProigoumeniApofasiID links it to an earlier
 * ProegkrisiApofasi, which can form a chain. The AutoCreatedBy ids are plain ints with no
 * navigation property.
 */
using FenraRo.Finance.Supplies.Core.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models
{
    /// <summary>
    /// Has no Table attribute, so its table name comes from the context's conventions.
    /// </summary>
    public class ProegkrisiApofasi
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }
        public string Perigafi { get; set; }
        public int? ArithmosApofasis { get; set; }
        public DateTime HmerominiaApofasis { get; set; }
        public DateTime? HmerominiaLixis { get; set; }
        public int? ProigoumeniApofasiID { get; set; }
        public int EtosEnarxis { get; set; }
        public int? EtosLixis { get; set; }
        public int? AutoCreatedByEADID { get; set; }
        public int? AutoCreatedByAithshID { get; set; }

        [ForeignKey(nameof(ProigoumeniApofasiID))]
        public ProegkrisiApofasi? ProigoumeniApofasi { get; set; }
    }
}
