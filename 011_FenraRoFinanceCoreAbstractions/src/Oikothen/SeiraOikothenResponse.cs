/*
 * Response envelope carrying one SeiraOikothenDto in Item.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class SeiraOikothenResponse : Response
    {
        public SeiraOikothenDto Item { get; set; }
    }
}
