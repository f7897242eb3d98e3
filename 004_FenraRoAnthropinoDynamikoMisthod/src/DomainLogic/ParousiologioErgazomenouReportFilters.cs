/*
 * Filter request that extends AbstractFiltersFormRequest with a single ParousiologioId.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class  ParousiologioErgazomenouReportFilters: AbstractFiltersFormRequest
    {
        public int ParousiologioId { get; set; }
    }
}
