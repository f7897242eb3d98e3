/*
 * Wraps a single DeltioAnalosisDto in the shared Response base type.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltioAnalosisResponse : Response
    {
        public DeltioAnalosisDto Dto { get; set; }
    }
}
