/*
 * Carries one entry: the decimal Synolo, also exposed as the Amount string, with an end-to-end ID,
 * mandate code, signature date and the linked AnathesiPagiasEntolis record.
 */
using System;
using System.Globalization;

namespace FenraRo.Finance.Revenue.Core.Models.Dias
{
    public class DddXreosi
    {
        public string EndToEndId { get; set; }
        /// <summary>
        /// Invariant culture keeps the dot separator and the decimal's scale, so 1234.50m gives
        /// "1234.50".
        /// </summary>
        public string Amount => Synolo.ToString(CultureInfo.InvariantCulture);
        public decimal Synolo { get; set; }
        public DateTime DtOfSgntr { get; set; }
        public string MandateCode { get; set; }
        public AnathesiPagiasEntolis Info { get; set; }

        public int PraxhID { get; set; }
        public int AATrapezas { get; set; }
        public int Increment { get; set; }
    }
}
