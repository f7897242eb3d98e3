/*
 * Two summary rows with identical members, each keyed by XrisiID, Etos and Katastasi. CountT holds
 * the count and Poso the total, and a nullable KatastasiID lets a group without one be carried.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class ParastatikaEsodonStatsDto
    {
        public int XrisiID { get; set; }

        public string Etos { get; set; }

        public short? KatastasiID { get; set; }

        public string KatastasiPerigrafi { get; set; }

        public int CountT { get; set; }

        public decimal Poso { get; set; }
    }

    public class TriplotipaStatsDto
    {
        public int XrisiID { get; set; }

        public string Etos { get; set; }

        public short? KatastasiID { get; set; }

        public string KatastasiPerigrafi { get; set; }

        public int CountT { get; set; }

        public decimal Poso { get; set; }
    }
}
