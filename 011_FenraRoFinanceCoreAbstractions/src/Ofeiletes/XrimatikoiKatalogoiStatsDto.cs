/*
 * Holds one set of figures as plain settable properties: an int key, a string, five decimal
 * amounts and an int count, with no validation.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class XrimatikoiKatalogoiStatsDto
    {
        public int XrisiID { get; set; }
        /// <summary>
        /// Etos is a string rather than a number, so any text, empty or null, is stored unchecked.
        /// </summary>
        public string Etos { get; set; }
        public decimal Bebaiomeno { get; set; }
        public decimal Diegrameno { get; set; }
        public decimal Eisprakmeno { get; set; }
        public decimal Ypoloipo { get; set; }
        public int CountDiakanonismos { get; set; }
        public decimal MiBebaiomeno { get; set; }
    }
}
