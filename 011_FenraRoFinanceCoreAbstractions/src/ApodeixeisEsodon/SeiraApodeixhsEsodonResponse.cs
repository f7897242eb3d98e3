/*
 * Wraps one SeiraApodeixhsEsodonDto as Item in the shared Response type.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class SeiraApodeixhsEsodonResponse : Response
    {
        public SeiraApodeixhsEsodonDto Item { get; set; }
    }
}
