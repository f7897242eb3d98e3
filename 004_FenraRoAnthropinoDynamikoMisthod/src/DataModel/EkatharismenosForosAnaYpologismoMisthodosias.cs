/*
 * Carries the same monthly tax figures as EkatharismenosForosAnaMina, extended with an optional
 * payroll-calculation id and its description.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class EkatharismenosForosAnaYpologismoMisthodosias
    {
        public int Etos { get; set; }

        public int Minas { get; set; }

        public int ErgazomenosId { get; set; }

        /// <summary>
        /// Each amount column is mapped as decimal(18,2), which keeps two decimal places in
        /// storage.
        /// </summary>
        [Column(TypeName = "decimal(18,2)")]
        public decimal Forologiteo { get; set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal Foros { get; set; }

        [Column(TypeName = "decimal(18,2)")]
        public decimal EidikiEisfora { get; set; }

        public bool Provlepsi { get; set; }

        /// <summary>
        /// Nullable, so a row can exist without any calculation link.
        /// </summary>
        public int? YpologismosMisthodosiasId { get; set; }

        public string YpologismosMisthodosiasPerigrafi { get; set; }
    }
}
