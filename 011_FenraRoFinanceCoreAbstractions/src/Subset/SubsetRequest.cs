/*
 * Asks for Length items from StartIndex, with optional Filters joined by FilterOperator and
 * optional Sorts; both lists may be null.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Subset
{
    public class SubsetRequest
    {
        public int StartIndex;
        public int Length;
        public FilterOperator FilterOperator;
        public List<PropertyFilter>? Filters;
        public List<PropertySort>? Sorts;

        public SubsetRequest()
        {
        }
    }
}
