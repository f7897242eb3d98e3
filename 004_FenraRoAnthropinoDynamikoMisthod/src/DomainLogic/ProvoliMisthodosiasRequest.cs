/*
 * Extends AbstractFiltersFormRequest with a year and six id lists. The year defaults to the
 * current local year at construction, and each list starts empty rather than null, so callers can
 * add to it without a null test.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class ProvoliMisthodosiasRequest : AbstractFiltersFormRequest
{
    public int SelectedYear { get; set; } = DateTime.Now.Year;
    public List<int> SelectedMonths { get; set; } = new List<int>();
    public List<int> SelectedOmadesYpologismouIds { get; set; } = new List<int>();
    public List<int> SelectedEidiMisthodosiasIds { get; set; } = new List<int>();
    public List<int> SelectedEidiSymvasisIds { get; set; } = new List<int>();
    public List<int> SelectedYpologismoiMisthodosiasIds { get; set; } = new List<int>();
    public List<int> SelectedErgazomenoiIds { get; set; } = new List<int>();
}
