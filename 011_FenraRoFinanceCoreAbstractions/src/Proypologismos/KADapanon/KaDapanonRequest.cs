/*
 * Request carrying a KA string and an optional KAID.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KADapanon
{
    public class KaDapanonRequest : Request
    {
        public string KA { get; set; }
        public long? KAID { get; set; }
    }
}
