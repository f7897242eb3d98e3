/*
 * A plain row of settable values with no XML attributes: an int year and month, a single-char
 * EsodaExoda, string codes, and a decimal total.
 */
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    /// <seealso cref="https://www.data.gov.gr/kathgoriestichon/ekkatharistki-kinisi-timologiou/"/>
    public class EISROH_EKROH
    {
        public string ForeasAFM { get; set; }

        public int EtosAnaforas { get; set; }

        public int MinasAnaforas { get; set; }

        public char EsodaExoda { get; set; }

        public string KA { get; set; }

        public decimal SynoloKiniseonPeriodou { get; set; }
    }
}
