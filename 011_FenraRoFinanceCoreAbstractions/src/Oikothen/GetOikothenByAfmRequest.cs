/*
 * Request on the core Request type that adds one filter string, Afm.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class GetOikothenByAfmRequest : Request
    {
        public string Afm { get; set; }
    }
}
