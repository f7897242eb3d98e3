/*
 * Wraps a single ApothikiDto in the shared Response base type. Dto stays null unless assigned.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class ApothikiResponse : Response
    {
        public ApothikiDto Dto { get; set; }
    }
}
