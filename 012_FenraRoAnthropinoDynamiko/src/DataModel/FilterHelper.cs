/*
 * Reads and writes the string filters of a SubsetRequest and builds their text values. Names match
 * case-insensitively through FindFilter. Multi-value filters use the brace form "{a,b}", written
 * by EnumerableToPropertyFilterValue and read back by GetEnumerableFilter and
 * GetFilterListFromValue. CreateDateRangeFilterValue writes the bracket range form that
 * IsRangeFilter detects. The Get methods may add placeholder filters to the request, while the
 * Extract methods parse filters out of a raw list and by default remove them, so a second
 * extraction of the same key finds nothing.
 */
using FenraRo.AnthropinoDynamiko.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.DataModel
{

    /// <summary>
    /// Βοηθητικές συναρτήσεις για επεξεργασία των φίλτρων
    /// </summary>
    public static class FilterHelper
    {
        public const string RangeApoFilterPrefix = "RangeApo";
        public const string RangeEosFilterPrefix = "RangeEos";

        /// <summary>
        /// Set aggregation filter from filter class
        /// </summary>
        /// <param name="propertyFilter"></param>
        public static void SetFilter(this SubsetRequest subsetRequest, PropertyFilter propertyFilter)
        {
            if (propertyFilter == null) return;
            SetFilter(subsetRequest, propertyFilter.PropertyName, propertyFilter.Filter);
        }

        /// <summary>
        /// Set aggregation filter from filter class
        /// </summary>
        /// <param name="filterName"></param>
        /// <param name="filterValue"></param>
        public static void SetFilter(this SubsetRequest subsetRequest, string filterName, string filterValue)
        {
            // A null request is ignored; a missing Filters list is created so the add below has a
            // target.
            if (subsetRequest == null) return;
            if (subsetRequest.Filters == null)
            {
                subsetRequest.Filters = new List<PropertyFilter>();
            }

            // Updating an existing entry in place keeps at most one filter per name under this
            // method, compared ignoring case.
            var curFilter = subsetRequest.FindFilter(filterName);
            if (curFilter != null)
            {
                // A blank value clears the filter: with "Status"="1" present, SetFilter(r,
                // "status", " ") removes it.
                if (string.IsNullOrWhiteSpace(filterValue) || string.IsNullOrEmpty(filterValue)) 
                    subsetRequest.Filters.Remove(curFilter);
                else 
                    curFilter.Filter = filterValue;
            }
            else
            {
                // A blank value for a name that is not present adds nothing.
                if (filterValue != null && !string.IsNullOrWhiteSpace(filterValue) && !string.IsNullOrEmpty(filterValue))
                    subsetRequest.Filters.Add(new PropertyFilter(filterName, filterValue));
            }
        }

        /// <summary>
        /// Get aggregation filter value
        /// </summary>
        /// <typeparam name="FilterType"></typeparam>
        /// <param name="filterName"></param>
        /// <param name="createFilter">if the filter didn't exist and this is true, then a new one of empty value</param>
        /// <returns></returns>
        public static FilterType GetFilterSingle<FilterType>(this SubsetRequest subsetRequest, string filterName, bool createFilter = true)
        {
            if (subsetRequest == null) return default(FilterType);
            if (subsetRequest.Filters == null) subsetRequest.Filters = new List<PropertyFilter>();

            var f = subsetRequest.FindFilter(filterName);
            // With createFilter, a missing filter is added holding the type's default as text, for
            // int "0", so this call returns 0 and later lookups find that entry; for reference
            // types the stored value is null.
            if (f == null && createFilter)
            {
                f = new PropertyFilter(filterName, default(FilterType)?.ToString());
                subsetRequest.Filters.Add(f);
            }
            if (f != null)
                return (FilterType)System.ComponentModel.TypeDescriptor.GetConverter(typeof(FilterType)).ConvertFromString(f.Filter);
            return default(FilterType);
        }

        public static List<FilterType> GetFilterList<FilterType>(this SubsetRequest subsetRequest, string filterName, bool createFilter = true)
        {
            var ret = new List<FilterType>();
            if (subsetRequest == null) return ret;
            if (subsetRequest.Filters == null) subsetRequest.Filters = new List<PropertyFilter>();

            var f = subsetRequest.FindFilter(filterName);
            // The placeholder holds "", which is what EnumerableToPropertyFilterValue gives for an
            // empty list, so it reads back as an empty list.
            if (f == null && createFilter)
            {
                f = new PropertyFilter(filterName, EnumerableToPropertyFilterValue<FilterType>(new List<FilterType>())?.ToString());
                subsetRequest.Filters.Add(f);
            }
            // A missing filter with createFilter false is read as "" and also gives an empty list,
            // never null.
            return GetFilterListFromValue<FilterType>(f?.Filter ?? "");

        }
        public static PropertyFilter FindFilter(this SubsetRequest subsetRequest, string filterName)
        {
            // Returns the first match ignoring case, or null when Filters is null; subsetRequest
            // itself must not be null, which the callers above check first.
            return subsetRequest.Filters?.FirstOrDefault(f => f.PropertyName.ToLower() == filterName.ToLower());
        }
        public static PropertySort FindSort(this SubsetRequest subsetRequest, string sortName)
        {
            // Same case-insensitive first-match lookup, over Sorts.
            return subsetRequest.Sorts?.FirstOrDefault(f => f.PropertyName.ToLower() == sortName.ToLower());
        }
        public static bool IsRangeFilter(string filterValue)
        {
            // Detects the range form written by CreateDateRangeFilterValue: "[start,..." or
            // "(,..." when the start is open. A value starting with "(" and no comma after it is
            // not taken as a range.
            return !string.IsNullOrWhiteSpace(filterValue) && (filterValue[0] == '[' || filterValue.StartsWith("(,"));
        }

        public static List<FilterType> GetFilterListFromValue<FilterType>(this string filterValue)
        {
            if (string.IsNullOrWhiteSpace(filterValue)) return new List<FilterType>();

            var ret = new List<FilterType>();
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(FilterType));
            // Only a braced value is parsed: "{1,2}" gives [1,2] for int, while a bare "5" gives
            // an empty list, not [5].
            if (filterValue.StartsWith("{") && filterValue.EndsWith("}"))
            {
                ret = filterValue.Substring(1, filterValue.Length - 2).Split(',').Select(si => (FilterType)converter.ConvertFromString(si)).ToList();
            }
            return ret;
        }

        private static bool TryExtractFilterSingle<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType filterValue, bool remove)
        {
            // Keeps the first converted value, so a braced filter "{3,4}" yields 3.
            if (TryExtractFilter(filters, filterKey, out FilterType[] filterValues, remove))
            {
                filterValue = filterValues.First();
                return true;
            }
            filterValue = default;
            return false;
        }

        public static string CreateDateRangeFilterValue(DateTime? apoImerominia, DateTime? eosImerominia)
        {
            // With both ends null the result is "", which SetFilter treats as clearing the filter.
            if (apoImerominia == null && eosImerominia == null)
            {
                return "";
            }
            else
            {
                var filter = new System.Text.StringBuilder();
                // A known start opens with "[" and a missing one with "("; the end closes with "]"
                // or ")". The result is "[yyyy-MM-dd,yyyy-MM-dd]", "[yyyy-MM-dd,)" or
                // "(,yyyy-MM-dd]", with the time of day dropped.
                if (apoImerominia != null)
                {
                    filter.Append($"[{apoImerominia.Value.ToString("yyyy-MM-dd")}");

                }
                else
                {
                    filter.Append($"(");

                }
                filter.Append($",");
                if (eosImerominia != null)
                {
                    filter.Append($"{eosImerominia.Value.ToString("yyyy-MM-dd")}]");
                }
                else
                {
                    filter.Append($")");

                }
                return filter.ToString();
            }
        }

        /// <summary>
        /// Set aggregation filter from a C# List<T>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="list"></param>
        /// <param name="includeNulls">if set to false, then remove null items from the list</param>
        /// <returns></returns>
        public static string EnumerableToPropertyFilterValue<T>(this IEnumerable<T> list, bool includeNulls = false)
        {
            // Null input gives null, while an empty list, or one holding only nulls when
            // includeNulls is false, gives "".
            if (list == null) return null;
            if (!includeNulls) list = list.Where(i => i != null);

            if (list.Count() == 0) return "";

            // Duplicates are dropped, so [3,1,3] becomes "{3,1}". Items are not escaped, so a
            // string item holding a comma reads back as two items.
            if (typeof(T) == typeof(string))
            {
                return $"{{{string.Join(",", list.Distinct().Select(d => $"{d}"))}}}";
            }
            else
            {
                return $"{{{string.Join(",", list.Distinct())}}}";
            }
        }

        /// <summary>
        /// Extract a single-value filter from it's aggregation { ... }
        /// </summary>
        /// <typeparam name="FilterType"></typeparam>
        /// <param name="filters"></param>
        /// <param name="filterKey"></param>
        /// <param name="filterValue"></param>
        /// <param name="remove">remove filter from collection</param>
        /// <returns></returns>
        private static bool TryExtractFilter<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType[] filterValue, bool remove)
        {
            filterValue = null;
            if (filters != null && filterKey != null)
            {
                // Only the first filter whose name matches, ignoring case, is taken per call;
                // ExtractFilterArray calls repeatedly to collect repeats.
                var f = filters.Where(x => x.PropertyName.ToLower() == filterKey.ToLower()).FirstOrDefault();
                if (f != null)
                {
                    // Removal happens before conversion, so with remove true a filter whose value
                    // fails to convert is still taken out of the list.
                    if (remove) filters.Remove(f);

                    var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(FilterType));
                    if (converter != null)
                    {
                        try
                        {
                            // A braced value yields all its items and any other value a
                            // one-element array; conversion errors are caught and reported as
                            // false with a null array.
                            if (f.Filter != null && f.Filter.StartsWith("{") && f.Filter.EndsWith("}"))
                            {
                                filterValue = GetEnumerableFilter<FilterType>(f.Filter, converter);
                            }
                            else
                            {
                                filterValue = new FilterType[] { (FilterType)converter.ConvertFromString(f.Filter) };
                            }
                            return true;
                        }
                        catch
                        {
                            filterValue = null;
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The ids of a "{1,2}" filter value, such as the units a user is permitted to see.
        /// </summary>
        public static IEnumerable<int> GetEnumerableFilter(this string filterString, char splitChar) =>
            GetEnumerableFilter<int>(filterString, splitChar);

        public static FilterType[] GetEnumerableFilter<FilterType>(this string filterString, char splitChar = ',')
        {
            var converter = System.ComponentModel.TypeDescriptor.GetConverter(typeof(FilterType));
            return GetEnumerableFilter<FilterType>(filterString, converter, splitChar);
        }

        public static FilterType[] GetEnumerableFilter<FilterType>(string filterString, System.ComponentModel.TypeConverter converter, char splitChar = ',')
        {
            // A null or empty value, or one not wrapped in braces, yields an empty array; with
            // splitChar ';', "{4;7}" gives [4,7].
            if (!string.IsNullOrEmpty(filterString) && filterString.StartsWith("{") && filterString.EndsWith("}"))
            {
                return filterString.Substring(1, filterString.Length - 2).Split(splitChar).Select(si => (FilterType)converter.ConvertFromString(si)).ToArray();
            }
            return new FilterType[0];
        }

        public static void ExtractFilterVal<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType? filterValue, bool remove = true) where FilterType : struct
        {
            // The out value is null when the filter is missing or fails to convert, since the
            // nullable type's default is null; the filter is consumed by default.
            TryExtractFilterSingle(filters, filterKey, out filterValue, remove);
        }

        public static void ExtractFilterRef<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType filterValue, bool remove = true) where FilterType : class
        {
            // A missing or unconvertible filter leaves the reference null.
            TryExtractFilterSingle(filters, filterKey, out filterValue, remove);
        }

        /// <summary>
        /// Extract an array filter from it's aggregation { ... }
        /// </summary>
        /// <typeparam name="FilterType"></typeparam>
        /// <param name="filters"></param>
        /// <param name="filterKey"></param>
        /// <param name="filterValues"></param>
        /// <param name="remove">remove filter from collection</param>
        /// <returns></returns>
        public static void ExtractFilterArray<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType[] filterValues, bool remove = true)
        {
            // υπάρχει πρόβλημα με το swagger που περνάει συνέχεια το ίδιο filter δύο φορές όταν είναι array οπότε συγκεντρώνω τις τιμές όλων


            var newArray = new List<FilterType>();
            // With remove true each pass takes out one matching filter, so the loop ends when no
            // copy is left and the values of all copies are joined: two "Ids" filters "{1,2}" and
            // "{3}" give [1,2,3].
            while (TryExtractFilter(filters, filterKey, out FilterType[] curFilterValues, remove))
            {
                newArray.AddRange(curFilterValues);
                // Without removal the same filter would match on every pass, so only the first is
                // read.
                if (!remove) break;
            }
            // An empty result is returned as null, not as an empty array.
            filterValues = newArray.Any() ? newArray.ToArray() : null;
        }
    }
}
