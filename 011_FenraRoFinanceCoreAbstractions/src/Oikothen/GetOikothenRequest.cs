/*
 * Request with one int OikothenId, narrower than the long ids taken by GetOikothenByIdsRequest.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class GetOikothenRequest : Request
    {
        public int OikothenId { get; set; }
    }
}
