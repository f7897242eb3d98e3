/*
 * Wraps a single DeltioEndodiakinisisDto in the shared Response base type from the Http models
 * namespace.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class DeltioEndodiakinisisResponse : Response
    {
        public DeltioEndodiakinisisDto Dto { get; set; }
    }
}
