/*
 * Wraps a List of SeiraApodeixhsEsodonDto as Items in the shared Response type.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class SeiraApodeixhsEsodonListResponse : Response
    {
        public List<SeiraApodeixhsEsodonDto> Items { get; set; }
    }
}
