/*
 * Response wrapping an optional collection of KAEsodonResponceEntry items.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;

public class KaEsodonListResponce : Response
{
    public ICollection<KAEsodonResponceEntry>? Entries { get; set; }
}
