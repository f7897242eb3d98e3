/*
 * Pairs a TriplotipoDto with an ApodeixhEsodonDto so both come back in one response.
 */
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Triplotipa;

namespace FenraRo.Finance.Core.Abstractions.ParastatikaEsodon
{
    public class CreateParastatikoEsodonWithApodeixhResponse
    {
        public TriplotipoDto Parastatiko { get; set; }
        public ApodeixhEsodonDto Apodeixh { get; set; }
    }
}
