/*
 * Paging, filtering and sorting request, with its response. SubsetRequest holds a row window,
 * filters combined by FilterOperator, and sorts. Clone first prunes the filters and sorts in
 * place, then copies them into new lists. SubSetResponse<T> returns one page of Data together with
 * total and filtered counts.
 */
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Auth.Core.Model.Dtos
{
    public class PropertyFilter
    {
        public PropertyFilter() { }
        public PropertyFilter(string propertyName, object filter)
        {
            PropertyName = propertyName;
            Filter = filter;
        }
        public string PropertyName { get; set; }
        public object Filter { get; set; }
    }
    public class PropertySort
    {
        public PropertySort() { }
        public PropertySort(string propertyName, bool descending = false)
        {
            PropertyName = propertyName;
            isDescending = descending;
        }
        public string PropertyName { get; set; }
        public bool isDescending { get; set; }
    }

    public class SubsetRequest
    {

        public SubsetRequest()
        {

        }

        /// <summary>
        /// defines starting row.
        /// for example
        /// StartIndex = 0, Length = 20 gets first 20 rows
        /// StartIndex = 20, Length = 20 gets next 20 rows
        /// </summary>
        public int StartIndex { get; set; }
        /// <summary>
        /// defines how many rows to return from starting row StartIndex
        /// </summary>
        public int Length { get; set; }

        public FilterOperator FilterOperator { get; set; }

        public List<PropertyFilter> Filters { get; set; } = new List<PropertyFilter>();

        public List<PropertySort> Sorts { get; set; } = new List<PropertySort>();

        /// <summary>
        /// Clone also changes this instance, because it prunes here before copying. withLength
        /// overrides Length: Clone(100) on StartIndex 20 and Length 20 gives StartIndex 20 and
        /// Length 100. The lists are new, but the filter and sort objects inside them are shared
        /// with the source.
        /// </summary>
        public SubsetRequest Clone(int? withLength = null)
        {
            RemoveInvalidFilters();
            RemoveInvalidSorts();

            return new SubsetRequest
            {
                StartIndex = StartIndex,
                Length = withLength ?? Length,
                FilterOperator = FilterOperator,
                Filters = new List<PropertyFilter>(Filters),
                Sorts = new List<PropertySort>(Sorts)
            };
        }

        public void RemoveInvalidFilters()
        {

            if (Filters == null)
            {
                return;
            }

            // DistinctBy keeps the first entry for each PropertyName before the null check runs.
            // For example, [(A,null),(A,5),(B,1)] becomes [(B,1)].
            Filters = Filters.DistinctBy(f => f.PropertyName).Where(p => p.Filter != null).ToList();
        }

        public void RemoveInvalidSorts()
        {
            if (Sorts == null)
            {
                return;
            }


            // Only the first sort for each PropertyName survives, so its direction wins over any
            // later duplicates.
            Sorts = Sorts.DistinctBy(f => f.PropertyName).ToList();
        }
    }
    public class SubSetResponse<T>
    {
        public int RecordsTotal { get; set; }

        public int RecordsFiltered { get; set; }

        public IEnumerable<T> Data { get; set; }

        public SubSetResponse()
        {
            Data = new List<T>();
        }
    }
}
