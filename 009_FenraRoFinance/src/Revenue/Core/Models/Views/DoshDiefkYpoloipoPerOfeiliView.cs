/*
 * Maps one view row per DosiID, along with its DiefkolinsiID, EtosID and OfeilethsID. The amounts
 * come in three groups, Poso, Eispraksi and Ypoloipo, and each group has a Katharou part, a
 * Prosafksisis part and a total.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models.Views
{
    public class DoshDiefkYpoloipoPerOfeiliView
    {
        [Column("DosiID")]
        public int DosiId { get; set; }

        [Column("DiefkolinsiID")]
        public int DiefkolinsiId { get; set; }

        [Column("EtosID")]
        public int EtosId { get; set; }

        /// <summary>
        /// XrimatikosKatalogosEggrafiId reads column XKEID and DosiKatalogouId reads DosiXKEID, and
        /// either one may be null.
        /// </summary>
        [Column("XKEID")]
        public long? XrimatikosKatalogosEggrafiId { get; set; }

        [Column("DosiXKEID")]
        public long? DosiKatalogouId { get; set; }

        [Column("OfeilethsID")]
        public long OfeilethsId { get; set; }

        public decimal Poso { get; set; }
        public decimal PosoProsafksisis { get; set; }
        public decimal SinolikoPoso { get; set; }
        public decimal EispraksiKatharou { get; set; }
        public decimal EispraksiProsafksisis { get; set; }
        /// <summary>
        /// The database columns are named Eispraksi and Ypoloipo. Only the property names carry the
        /// Sinolo suffix, so raw SQL must use the shorter names.
        /// </summary>
        [Column("Eispraksi")]
        public decimal EispraksiSinolo { get; set; }
        public decimal YpoloipoKatharou { get; set; }
        public decimal YpoloipoProsafksisis { get; set; }
        [Column("Ypoloipo")]
        public decimal YpoloipoSinolo { get; set; }

        [Column("TroposProsafksisisID")]
        public int TroposProsafksisisId { get; set; }
    }
}
