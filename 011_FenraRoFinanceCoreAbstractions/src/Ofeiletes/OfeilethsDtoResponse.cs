/*
 * Response envelope carrying a single OfeilethsDto in Dto.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class OfeilethsDtoResponse : Response
    {
        public OfeilethsDto Dto { get; set; }
    }
}
