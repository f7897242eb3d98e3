/*
 * Wraps a list of ApodeixhEsodonDto as Entries in the shared Response type.
 */
using FenraRo.Core.Models;
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonListResponce: Response
    {
        public IList<ApodeixhEsodonDto> Entries { get; set; }
    }
}
