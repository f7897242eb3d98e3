/*
 * Pulls typed values out of a list of PropertyFilter entries by property name, converting the
 * filter text with TypeDescriptor converters. The public Extract methods delegate to
 * TryExtractFilterSingle, which keeps the first value that TryExtractFilter returns, while
 * ExtractFilterArray calls TryExtractFilter repeatedly to gather values from every entry with the
 * key. By default each matched entry is removed from the caller's list, so the list is mutated and
 * a later call sees only what remains.
 */
using System.ComponentModel;

namespace FenraRo.Finance.Core.Abstractions.Subset
{
    public static class FilterHelper
    {
        private static bool TryExtractFilterSingle<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType filterValue, bool remove)
        {
            if (TryExtractFilter(filters, filterKey, out FilterType[] filterVals, remove))
            {
                // Only the first value is kept, so a filter of "{5,7}" yields 5.
                filterValue = filterVals.First();
                return true;
            }
            filterValue = default(FilterType);
            return false;
        }

        // try extract for multiple values e.g states={state1,state2,state3}
        private static bool TryExtractFilter<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType[]? filterValue, bool remove)
        {
            filterValue = null;

            if (filters != null && filterKey != null)
            {
                // Matching lower-cases both sides, so key "State" matches PropertyName "state";
                // only the first match is taken.
                var extractedFilter = filters.Where(x => x.PropertyName!.ToLower() == filterKey.ToLower()).FirstOrDefault();
                if (extractedFilter != null)
                {
                    // Removal happens before conversion, so an entry whose text fails to convert
                    // is still gone from the list.
                    if (remove)
                        filters.Remove(extractedFilter);

                    var converter = TypeDescriptor.GetConverter(typeof(FilterType));
                    if (converter != null)
                    {
                        try
                        {
                            // Braced text is read as a list: for int, "{1,2,3}" yields [1,2,3];
                            // items are split on commas and passed to the converter without
                            // trimming.
                            if (extractedFilter.Filter.StartsWith("{") && extractedFilter.Filter.EndsWith("}"))
                            {
                                // split by comma, trim '{' and '}'
                                var val = extractedFilter.Filter[1..^1];
                                filterValue = val.Split(',').Select(si => (FilterType)converter.ConvertFromString(si))!.ToArray();
                            }
                            else
                            {
                                filterValue = new FilterType[1] { (FilterType)converter.ConvertFromString(extractedFilter.Filter)! };
                            }
                            return true;
                        }
                        catch
                        {
                            // Any conversion failure discards all values and reports false, even
                            // if the entry was already removed above.
                            filterValue = null;
                            return false;
                        }
                    }
                }
            }

            return false;
        }

        public static void ExtractFilterVal<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType? filterValue, bool remove = true)
            where FilterType : struct
        {
            // The boolean result is dropped; on no match or a failed conversion filterValue is
            // left at its default, which is null here.
            TryExtractFilterSingle(filters, filterKey, out filterValue, remove);
        }

        public static void ExtractFilterRef<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType? filterValue, bool remove = true)
            where FilterType : class
        {
            TryExtractFilterSingle(filters, filterKey, out filterValue, remove);
        }

        public static void ExtractFilterArray<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType[]? filterValues, bool remove = true)
        {
            var res = new List<FilterType>();
            // With remove true each pass consumes one matching entry, so the loop collects values
            // from every entry with that key; with remove false it would find the same entry
            // again, hence the break after one pass.
            while (TryExtractFilter<FilterType>(filters, filterKey, out var filterVals, remove))
            {
                res.AddRange(filterVals);
                if (!remove)
                    break;
            }
            // An empty result is returned as null, not as an empty array.
            filterValues = res.Any() ? res.ToArray() : null;
        }
    }
}
