/*
 * Holds one AdeiologioViewMode's display state: selection, total count, tab index, a paging flag,
 * and the filter and sort changes to apply.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class VisibleAdeiologioViewModeInfoDto
{
    public AdeiologioViewMode AdeiologioViewMode { get; set; }
    public bool IsSelected { get; set; }
    public int TotalAitiseisCount { get; set; }
    public int TabIndex { get; set; }
    public bool PaginationDisabled { get; set; }
    /// <summary>
    /// The four lists start empty rather than null, so callers can append without creating them
    /// first.
    /// </summary>
    public List<PropertyFilter> FiltersToAdd { get; set; } = new();
    public List<string> FiltersToRemove { get; set; } = new();
    public List<PropertySort> SortsToAdd { get; set; } = new();
    public List<string> SortsToRemove { get; set; } = new();
}
