/*
 * Carries one DeltioAnalosisDto as the payload of the shared Request base type.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class UpdateDeltioAnalosisRequest : Request
    {
        public DeltioAnalosisDto Dto { get; set; }
    }
}
