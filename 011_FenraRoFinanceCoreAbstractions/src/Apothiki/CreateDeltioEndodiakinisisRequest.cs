/*
 * Wraps a single DeltioEndodiakinisisDto in the shared Request type, as the body of a create call.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class CreateDeltioEndodiakinisisRequest : Request
    {
        public DeltioEndodiakinisisDto Dto { get; set; }
    }
}
