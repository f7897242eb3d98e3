/*
 * Pairs an int Id with a decimal SinolikoPoso; TriplotipoEggrafiDto keeps a list of these.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
    public class ApodeixhEggrafiInfo
    {
        public int Id { get; set; }
        public decimal SinolikoPoso { get; set; }
    }
}
