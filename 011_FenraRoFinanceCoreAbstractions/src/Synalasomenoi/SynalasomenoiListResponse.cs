/*
 * Response wrapping an optional collection of SynalasomenosDto records.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Synalasomenoi
{
    public class SynalasomenoiListResponse : Response
    {
        public ICollection<SynalasomenosDto>? Synalasomenoi { get; set; }
    }
}
