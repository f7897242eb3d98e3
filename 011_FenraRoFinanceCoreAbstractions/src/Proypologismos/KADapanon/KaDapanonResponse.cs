/*
 * Response wrapping a single KaDapanonResponseEntry.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KADapanon;

public class KaDapanonResponse : Response
{
    public KaDapanonResponseEntry Entry { get; set; }
}
