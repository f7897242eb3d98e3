/*
 * Carries one DeltioEndodiakinisisDto as the payload of the shared Request base type.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class UpdateDeltioEndodiakinisisRequest : Request
    {
        public DeltioEndodiakinisisDto Dto { get; set; }
    }
}
