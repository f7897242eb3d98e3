/*
 * Describes which slice of a list to fetch: a start index, an optional length, property filters
 * joined by AND or OR, and sorts. Callers adjust it with the AddOrUpdate and Apply methods and
 * copy it with Clone. SubsetRequestIndex adds a position inside the current page and moves that
 * position, or the page, one step at a time.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class SubsetRequest
    {
        public int StartIndex { get; set; }

        /// <summary>
        /// Stays null unless the int constructor or a copy sets it. In
        /// CheckSubsetRequestForPageChange a null Length makes both comparisons with it false.
        /// </summary>
        public int? Length { get; set; }
        /// <summary>
        /// OR or AND the filters
        /// </summary>
        public FilterOperator FilterOperator { get; set; }
        public List<PropertyFilter> Filters { get; set; }
        public List<PropertySort> Sorts { get; set; }
        /// <summary>
        /// Filter name of the payroll items list: items not yet attached to this contract type.
        /// </summary>
        public int? NotInEidosSymvasisId { get; set; }
        public SubsetRequest()
        {
            StartIndex = 0;
            FilterOperator = FilterOperator.And;
            Filters = new List<PropertyFilter>();
            Sorts = new List<PropertySort>();
        }
        public SubsetRequest(int length)
        {
            StartIndex = 0;
            FilterOperator = FilterOperator.And;
            Filters = new List<PropertyFilter>();
            Sorts = new List<PropertySort>();

            Length = length;
        }

        /// <summary>
        /// Length and NotInEidosSymvasisId keep their current values.
        /// </summary>
        public void Nullify()
        {
            StartIndex = 0;
            FilterOperator = FilterOperator.And;
            Filters = new List<PropertyFilter>();
            Sorts = new List<PropertySort>();
            
        }

        public SubsetRequest Clone(int? withLength = null)
        {
            // These calls rewrite this instance's own lists before copying, so the source request
            // is cleaned as well.
            RemoveInvalidFilters();
            RemoveInvalidSorts();

            return new SubsetRequest()
            {
                StartIndex = this.StartIndex,
                Length = withLength ?? this.Length,
                FilterOperator = this.FilterOperator,
                Filters = new List<PropertyFilter>(Filters),
                Sorts = new List<PropertySort>(Sorts),
            };
        }

        public void RemoveInvalidFilters()
        {
            if (Filters == null) { return; }

            // Deduplication runs before the null check and keeps the first filter for each
            // property. For example, [A:null, A:"x"] becomes [A:null] and then an empty list.
            this.Filters = this.Filters.DistinctBy(f => f.PropertyName).Where(p => p.Filter != null).ToList();
        }

        public void RemoveInvalidSorts()
        {
            if (Sorts == null) { return; }

            this.Sorts = this.Sorts.DistinctBy(f => f.PropertyName).ToList();
        }

        public void AddOrUpdateFilter(PropertyFilter filter)
        {
            var existingFilter = Filters.FirstOrDefault(f => f.PropertyName == filter.PropertyName);
            if (existingFilter != null)
            {
                // Only the Filter value is copied into the existing entry; the passed object is
                // not stored.
                existingFilter.Filter = filter.Filter;
            }
            else
            {
                Filters.Add(filter);
            }
        }

        public void AddOrUpdateSort(PropertySort sort)
        {
            var existingSort = Sorts.FirstOrDefault(f => f.PropertyName == sort.PropertyName);
            if (existingSort != null)
            {
                existingSort.isDescending = sort.isDescending;
            }
            else
            {
                Sorts.Add(sort);
            }
        }

        public void ApplyFiltersAndKeepExisting(List<PropertyFilter> filters)
        {
            foreach (var filter in filters)
            {
                // Filters already present win: an incoming filter for an existing property is
                // ignored. New filters are added as copies, not as the passed objects.
                if (!Filters.Any(f => f.PropertyName == filter.PropertyName))
                {
                    Filters.Add(new PropertyFilter(filter.PropertyName, filter.Filter));
                }
            }
        }

    }

    public class SubsetRequestIndex : SubsetRequest
    {
        public SubsetRequestIndex() : base() { }
        public SubsetRequestIndex(SubsetRequest subsetRequest) : base()
        {
            // A negative start is clamped to 0. The lists are copied into new lists that hold the
            // same filter and sort objects.
            this.StartIndex = subsetRequest.StartIndex < 0 ? 0 : subsetRequest.StartIndex;
            this.Length = subsetRequest.Length;
            this.FilterOperator = subsetRequest.FilterOperator;
            this.Filters = new List<PropertyFilter>();
            this.Filters.AddRange(subsetRequest.Filters);
            this.Sorts = new List<PropertySort>();
            this.Sorts.AddRange(subsetRequest.Sorts);
        }

        public int ViewingIndex { get; set; }
        public int TotalLength { get; set; }
        /// <summary>
        /// viewingIndex is the caller's current row in the page. The method moves ViewingIndex, or
        /// StartIndex by one page, and does nothing when step is 0.
        /// </summary>
        public void CheckSubsetRequestForPageChange(int viewingIndex, int step, int selectedPageSize)
        {
            if (step > 0)
            {
                if ((viewingIndex == 0) || (viewingIndex + 1 < Length))
                {
                    ViewingIndex += 1;
                    return;
                }
                // With Length 10, page size 10 and viewingIndex 9, 9 + 1 equals Length. StartIndex
                // then moves from 0 to 10 and ViewingIndex resets to 0.
                if ((viewingIndex + 1 == Length))
                {
                    StartIndex += (selectedPageSize);
                    ViewingIndex = 0;
                    return;
                }
            }
            else if (step < 0)
            {
                // With StartIndex 10, viewingIndex 0 and page size 10, StartIndex returns to 0 and
                // ViewingIndex becomes 9, the last row of the earlier page.
                if ((StartIndex > 0) && (viewingIndex == 0))
                {
                    StartIndex = StartIndex - (selectedPageSize);
                    ViewingIndex = (selectedPageSize - 1);
                    return;
                }
                // && binds tighter than ||. At StartIndex 0 and viewingIndex 0 neither side is
                // true, so nothing moves.
                if (StartIndex == 0 && viewingIndex - 1 >= 0 || StartIndex > 0 && viewingIndex > 0)
                {
                    ViewingIndex -= 1;
                    return;
                }

            }
        }
    }
}
