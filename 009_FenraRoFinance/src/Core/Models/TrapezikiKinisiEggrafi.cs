/*
 * Maps one entry line of a movement, tying it to a required TrapezikiKinisi header and a required
 * TrapezikosLogariasmos through non-nullable foreign keys, with two decimal amounts.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;
using FenraRo.Finance.Core.Models.Options;
using FenraRo.Auth.Core.Abstractions;

namespace FenraRo.Finance.Core.Models {
    [Table("KiniseisTrapezikonLogariasmonEggrafes")]
    public class TrapezikiKinisiEggrafi {
        [Column("ID")]
        [Key]
        public int Id { get; set; }
        public int TrapezikosLogariasmosID { get; set; }

        /// <summary>
        /// decimal(18,2) keeps 18 digits with 2 after the point, so the largest value is
        /// 9999999999999999.99; both amounts are non-nullable and default to 0 on a new line.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal PosoKatathesis { get; set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal PosoAnalipsis { get; set; }
        public int KinisiID { get; set; }

        [ForeignKey("KinisiID")]
        public TrapezikiKinisi Kinisi { get; set; }

        [ForeignKey("TrapezikosLogariasmosID")]
        public TrapezikosLogariasmos TrapezikosLogariasmos { get; set; }
    }
}
