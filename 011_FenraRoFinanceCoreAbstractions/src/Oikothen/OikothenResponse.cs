/*
 * Response envelope carrying a single OikothenDto in Item.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenResponse : Response
    {
        public OikothenDto Item { get; set; }
    }
}
