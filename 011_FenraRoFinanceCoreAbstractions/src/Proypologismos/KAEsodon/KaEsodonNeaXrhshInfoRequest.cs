/*
 * Request carrying the collection of KA ids to look up.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon
{
    public class KaEsodonNeaXrhshInfoRequest
    {
        public ICollection<long> KaIds { get; set; }
    }
}
