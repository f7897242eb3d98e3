/*
 * Response wrapping an optional collection of entries that include Anamorfoseis.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KADapanon
{
    public class KaDapanonMeAnamorfoseisListResponse : Response
    {
        public ICollection<KaDapanonMeAnamorfosisResponseEntry>? Entries { get; set; }
    }
}
