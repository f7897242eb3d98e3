/*
 * Tax-settlement figures for one employee in one Etos and Minas: taxable amount, tax, special
 * contribution and a Provlepsi flag.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class EkatharismenosForosAnaMina
    {
        public int Etos { get; set; }

        public int Minas { get; set; }

        public int ErgazomenosId { get; set; }

        /// <summary>
        /// Mapped as decimal(18,2), so stored values keep two decimal places.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Forologiteo { get; set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal Foros { get; set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal EidikiEisfora { get; set; }

        public bool Provlepsi { get; set; }
    }
}
