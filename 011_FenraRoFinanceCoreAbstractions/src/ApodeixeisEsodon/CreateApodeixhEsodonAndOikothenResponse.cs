/*
 * Returns the created ApodeixhEsodonDto and the OikothenDto together in one Response.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Oikothen;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class CreateApodeixhEsodonAndOikothenResponse : Response
    {
        public ApodeixhEsodonDto Apodeixh { get; set; }
        public OikothenDto Oikothen { get; set; }
    }
}
