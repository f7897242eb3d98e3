using System.Collections.Generic;

namespace FenraRo.Core.Models;

/// <summary>
/// Tracks a single item being viewed inside a fetched page so stepping through items can move
/// across page boundaries.
/// </summary>
public class SubsetRequestIndex : SubsetRequest
{
    public SubsetRequestIndex()
    {
    }

    public SubsetRequestIndex(SubsetRequest subsetRequest)
    {
        // Negative start indexes are clamped to 0.
        StartIndex = subsetRequest.StartIndex < 0 ? 0 : subsetRequest.StartIndex;

        Length = subsetRequest.Length;
        FilterOperator = subsetRequest.FilterOperator;
        Filters = new List<PropertyFilter>();
        Filters.AddRange(subsetRequest.Filters);

        Sorts = new List<PropertySort>();
        Sorts.AddRange(subsetRequest.Sorts);
    }

    /// <summary>
    /// Index of viewing in the current page, eg. Page first element has Index 0, second has 1, etc
    /// </summary>
    public int ViewingIndex { get; set; } = 0;

    /// <summary>
    /// Total length of the data in the Data store (eg. db), not sumobody's Page's length
    /// </summary>
    public int TotalLength { get; set; } = 0;

    /// <summary>
    /// Only the sign of step matters; it moves one item at a time. Length is the fetched page
    /// length and selectedPageSize the stride between pages.
    /// </summary>
    public void CheckSubsetRequestForPageChange(int viewingIndex, int step, int selectedPageSize)
    {
        // Forward

        if (step > 0)
        {
            // Next element will be in the same request/page

            if (viewingIndex == 0 || viewingIndex + 1 < this.Length)
            {
                this.ViewingIndex = this.ViewingIndex + 1;
            }

            // Next element is the last of the page, need to refetch a new Request (restart from the begining)

            else if (viewingIndex + 1 == this.Length)
            {
                // E.g. StartIndex 20, page size 10: moving past the last item loads from 30 and
                // shows its first item.
                this.StartIndex = this.StartIndex + selectedPageSize;
                this.ViewingIndex = 0;
            }
        }

        // Backwards

        else if (step < 0)
        {
            // First element of the page, prev page storrage exists, need to fetch new Request (show prev page)

            if ((this.StartIndex > 0 && viewingIndex == 0))
            {
                // Going back from the first item loads the previous page and shows its last item,
                // e.g. StartIndex 30 becomes 20 with ViewingIndex 9.
                this.StartIndex -= selectedPageSize;
                this.ViewingIndex = selectedPageSize - 1;
            }
            else if ((this.StartIndex == 0 && viewingIndex - 1 >= 0) || (this.StartIndex > 0 && viewingIndex > 0))
            {
                this.ViewingIndex--;
            }
        }
    }
}
