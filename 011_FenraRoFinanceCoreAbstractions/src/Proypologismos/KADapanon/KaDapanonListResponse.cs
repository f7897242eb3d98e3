/*
 * Response wrapping an optional collection of KaDapanonResponseEntry items.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KADapanon;

public class KaDapanonListResponse : Response
{
    public ICollection<KaDapanonResponseEntry>? Entries { get; set; }
}
