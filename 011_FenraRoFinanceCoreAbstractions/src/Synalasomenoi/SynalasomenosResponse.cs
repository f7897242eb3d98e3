/*
 * Response wrapping a single SynalasomenosDto.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Synalasomenoi
{
    public class SynalasomenosResponse : Response
    {
        public SynalasomenosDto Synalasomenos { get; set; }
    }
}
