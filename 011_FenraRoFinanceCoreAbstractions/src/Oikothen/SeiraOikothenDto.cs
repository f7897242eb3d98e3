/*
 * Minimal series record: a SeiraId and its Perigrafi text.
 */
namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class SeiraOikothenDto
    {
        public int SeiraId { get; set; }
        public string Perigrafi { get; set; }
    }
}
