/*
 * Response wrapping a single KAEsodonResponceEntry.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;

public class KaEsodonResponce : Response
{
    public KAEsodonResponceEntry Entry { get; set; }
}
