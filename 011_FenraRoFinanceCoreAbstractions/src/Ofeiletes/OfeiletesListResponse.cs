/*
 * Response envelope holding a collection of OfeilethsDto items in Ofeiletes.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class OfeiletesListResponse : Response
    {
        public ICollection<OfeilethsDto> Ofeiletes { get; set; }
    }
}
