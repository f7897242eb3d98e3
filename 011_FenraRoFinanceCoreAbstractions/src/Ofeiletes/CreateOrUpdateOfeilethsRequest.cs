/*
 * Wraps a single OfeilethsDto in a Request-derived envelope.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class CreateOrUpdateOfeilethsRequest : Request
    {
        public OfeilethsDto OfeilethsDto { get; set; }
    }
}
