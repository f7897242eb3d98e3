/*
 * Aggregate row per XrisiID and Etos, with an optional KatastasiID and its text, a count in
 * CountApod and a decimal total in Poso.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class ApodeixeisEsodonStatsDto
    {
        public int XrisiID { get; set; }
        public string Etos { get; set; }
        public short? KatastasiID { get; set; }
        public string KatastasiPerigrafi { get; set; }
        public int CountApod { get; set; }
        public decimal Poso { get; set; }
    }
}
