/*
 * Join row of the DiagonismosEggrafi_AithseisEAD table. It links one required DiagonismosEggrafi
 * to an optional AitisiEad and an optional KaDapanon, and carries a required EtosId with no
 * navigation.
 */
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Diagonismoi
{
    [Table("DiagonismosEggrafi_AithseisEAD")]
    public class DiagonismosEggrafi_AitisiEad
    {
        [Key]
        [Column("ID")]
        public int Id { get; set; }

        [Column("AithshID")]
        public int? AitisiId { get; set; }

        [Column("DiagonismosEggrafiID")]
        public int DiagonismosEggrafiID { get; set; }

        [Column("EtosID")]
        public int EtosId { get; set; }

        /// <summary>
        /// A long, so KaDapanon is keyed by a 64-bit id, unlike the int ids around it.
        /// </summary>
        [Column("KAID")]
        public long? KaId { get; set; }

        [ForeignKey("DiagonismosEggrafiID")]
        public DiagonismosEggrafi? DiagonismosEggrafi { get; set; }

        [ForeignKey("AitisiId")]
        public AitisiEad? Aitisi { get; set; }

        [ForeignKey("KaId")]
        public KaDapanon? KaDapanon { get; set; }

    }
}
