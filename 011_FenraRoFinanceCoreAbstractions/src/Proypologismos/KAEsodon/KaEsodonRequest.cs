/*
 * Request carrying a KA string and an optional KAID.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon
{
    public class KaEsodonRequest : Request
    {
        public string KA { get; set; }
        public long? KAID { get; set; }
    }
}
