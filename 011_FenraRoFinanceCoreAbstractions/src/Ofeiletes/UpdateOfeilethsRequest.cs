/*
 * Adds the target long Id to every field inherited from CreateOfeilethsRequest.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class UpdateOfeilethsRequest : CreateOfeilethsRequest
    {
        public long Id { get; set; }
    }
}
