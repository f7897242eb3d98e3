/*
 * Response wrapping a list of AnamorfosiDto records.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos
{
    public class AnamofoseisListResponce : Response
    {
        public List<AnamorfosiDto> Anamorfoseis { get; set; }
    }
}
