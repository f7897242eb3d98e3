/*
 * Maps one line of a DeltioParaggelias, tied to its header by the non-nullable ParaggeliaID. It
 * has no Table attribute, so its table name is left to the data context's configuration. Quantity,
 * value, discount and FPA amounts are independent nullable decimals, with no computation between
 * them in this type.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.DeltiaParaggelias
{
    public class DeltioParaggeliasEggrafi
    {
        [Key]
        [Column("EggrafiID")]
        public int Id { get; set; }

        public int ParaggeliaID { get; set; }

        public string? EidosPerigrafi { get; set; }

        public decimal? Posotita { get; set; }

        public decimal? Axia { get; set; }

        public decimal? AxiaFPA { get; set; }

        public decimal? FPA { get; set; }

        public decimal? SinolikiAxiaMeFPA { get; set; }
        public int? ProsforaEggrafiID { get; set; }

        public int? ProionID { get; set; }

        public decimal? KathariAxia { get; set; }

        public string? MM { get; set; }

        public int? AA { get; set; }

        public int? SimvasiEggrafiID { get; set; }

        public decimal? EkptosiEpiToisEkato { get; set; }

        public decimal? EkptosiPoso { get; set; }

        public decimal? AxiaProEkptosis { get; set; }

        public string? ProionKodikos { get; set; }

        public int? DiagonismosEggrafiID { get; set; }

        public long? KAID { get; set; }

        /// <summary>
        /// ParaggeliaID holds the value of the header's Id, which the header stores in its own
        /// ParaggeliaID column.
        /// </summary>
        [ForeignKey("ParaggeliaID")]
        public DeltioParaggelias? DeltioParaggelias { get; set; }

    }
}
