using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Xml.Serialization;

namespace FenraRo.Core.Models;

/// <summary>
/// Extension helpers that read and write filter values on a SubsetRequest; filter names match
/// case-insensitively here, unlike the exact-match methods on SubsetRequest itself.
/// </summary>
public static class PropertyFilterHelper
{
    /// <summary>
    /// Prefix for a filter name holding the lower bound of a range.
    /// </summary>
    public const string RangeApoFilterPrefix = "RangeApo";

    public const string RangeEosFilterPrefix = "RangeEos";

    /// <summary>
    /// A null PropertyFilter is ignored; a null Filter value reaches the string overload as null
    /// and so removes an existing filter.
    /// </summary>
    public static void SetFilter(this SubsetRequest subsetRequest, PropertyFilter propertyFilter)
    {
        if (propertyFilter == null)
        {
            return;
        }

        SetFilter(subsetRequest, propertyFilter.PropertyName, propertyFilter.Filter?.ToString());
    }

    /// <summary>
    /// Blank values never add a filter and remove any existing one, so a filter present in the list
    /// always holds non-blank text when set through here.
    /// </summary>
    public static void SetFilter(this SubsetRequest subsetRequest, string filterName, string filterValue)
    {
        // Do nothing if subsetRequest is null

        if (subsetRequest == null)
        {
            return;
        }

        // If the filters list is null, create a new one

        if (subsetRequest.Filters == null)
        {
            subsetRequest.Filters = new List<PropertyFilter>();
        }

        // Find the filter with the specified filterName

        var foundFilter = subsetRequest.FindFilter(filterName);

        // If the filter does not exist, create a new one and add it to the filters list if filterValue is not null

        if (foundFilter == null)
        {
            if (filterValue != null && !string.IsNullOrWhiteSpace(filterValue) && !string.IsNullOrEmpty(filterValue))
            {
                subsetRequest.Filters.Add(new PropertyFilter(filterName, filterValue));
            }
        }
        else
        {
            // If the filter exists and filterValue is null or empty, remove the filter from the filters list

            if (string.IsNullOrWhiteSpace(filterValue) || string.IsNullOrEmpty(filterValue))
            {
                subsetRequest.Filters.Remove(foundFilter);
            }
            else
            {
                // Update the filter value

                foundFilter.Filter = filterValue;
            }
        }
    }

    /// <summary>
    /// When createFilter is true and no filter exists, a filter holding the default value's text is
    /// added as a side effect, e.g. "0" for int or null for reference types.
    /// </summary>
    public static FilterType GetFilterSingle<FilterType>(this SubsetRequest subsetRequest, string filterName, bool createFilter = true)
    {
        // If the subsetRequest is null, return the default value

        if (subsetRequest == null)
        {
            return default;
        }

        // If filters are null, initialize a new set

        if (subsetRequest.Filters == null)
        {
            subsetRequest.Filters = new List<PropertyFilter>();
        }

        // Find the filter with the specified name

        var foundFilter = subsetRequest.FindFilter(filterName);

        // If the filter does not exist and createFilter is true, create a new filter

        if (foundFilter == null && createFilter)
        {
            foundFilter = new PropertyFilter(filterName, default(FilterType)?.ToString());
            subsetRequest.Filters.Add(foundFilter);
        }

        // If the filter exists, convert its value to the specified type and return it

        if (foundFilter != null)
        {
            // Throws if the stored text cannot be converted to FilterType; exceptions are not
            // caught here.
            return (FilterType)TypeDescriptor.GetConverter(typeof(FilterType)).ConvertFromString(foundFilter.Filter?.ToString());
        }

        // If the filter does not exist and createFilter is false, return the default value

        return default;
    }

    /// <summary>
    /// Returns an empty list when the filter is missing or not written in the {a,b} set form.
    /// </summary>
    public static List<FilterType> GetFilterList<FilterType>(this SubsetRequest subsetRequest, string filterName, bool createFilter = true)
    {
        // Initialize an empty list to store the filter values

        var list = new List<FilterType>();

        // If the subsetRequest is null, return an empty list

        if (subsetRequest == null)
        {
            return list;
        }

        // If filters are null, initialize a new set

        if (subsetRequest.Filters == null)
        {
            subsetRequest.Filters = new List<PropertyFilter>();
        }

        // Find the filter with the specified name

        var foundFilter = subsetRequest.FindFilter(filterName);

        // If the filter does not exist and createFilter is true, create a new filter of type List<FilterType>

        if (foundFilter == null && createFilter)
        {
            // The seed list is empty, so the created filter holds an empty string.
            foundFilter = new PropertyFilter(filterName, EnumerableToPropertyFilterValue(list)?.ToString());
            subsetRequest.Filters.Add(foundFilter);
        }

        // Convert the filter value to the specified type and return it

        return GetFilterListFromValue<FilterType>(foundFilter != null ? foundFilter.Filter?.ToString() : "");
    }

    /// <summary>
    /// Throws if any stored filter has a null PropertyName or if filterName is null.
    /// </summary>
    public static PropertyFilter? FindFilter(this SubsetRequest subsetRequest, string filterName)
    {
        // Get the list of filters from the subsetRequest

        var filters = subsetRequest.Filters;

        // If the filters are null, return null

        if (filters == null)
        {
            return null;
        }

        // Find the first filter in the list whose property name matches the specified filter name (case insensitive)

        return filters.FirstOrDefault(f => f.PropertyName.ToLower() == filterName.ToLower());
    }

    /// <summary>
    /// Finding a sort also removes it from Sorts, so a second call with the same name returns null.
    /// </summary>
    public static PropertySort? FindSort(this SubsetRequest subsetRequest, string sortName)
    {
        // Get the list of sorts from the subsetRequest

        var sorts = subsetRequest.Sorts;

        // Find the first sort in the list whose property name matches the specified sort name (case insensitive)

        var foundSort = sorts?.FirstOrDefault(f => f.PropertyName.ToLower() == sortName.ToLower());

        // If the found sort is not null, remove it from the sorts list

        subsetRequest.Sorts?.Remove(foundSort);

        // Return the found sort, or null if it was not found

        return foundSort;
    }

    /// <summary>
    /// A range value starts with '[' when it has a lower bound, or with "(," when only the upper
    /// bound is set; see CreateDateRangeFilterValue.
    /// </summary>
    public static bool IsRangeFilter(string filterValue) => !string.IsNullOrWhiteSpace(filterValue) && (filterValue[0] == '[' || filterValue.StartsWith("(,"));

    /// <summary>
    /// Items are split on every comma with no escaping, so values containing commas do not
    /// round-trip. Text without braces yields an empty list, not a single value.
    /// </summary>
    public static List<FilterType> GetFilterListFromValue<FilterType>(string filterValue)
    {
        // If the filter value is null or whitespace, return an empty list

        if (string.IsNullOrWhiteSpace(filterValue))
        {
            return new List<FilterType>();
        }

        // Initialize an empty list to store the filter values

        var list = new List<FilterType>();

        // Get the TypeConverter for the specified type

        var converter = TypeDescriptor.GetConverter(typeof(FilterType));

        // Check if the filter value is in the format of a set of values, and if so, split the values and convert them to the specified type

        if (filterValue.StartsWith("{") && filterValue.EndsWith("}"))
        {
            list = filterValue.Substring(1, filterValue.Length - 2).Split(',').Select(si => (FilterType)converter.ConvertFromString(si)).ToList();
        }

        return list;
    }

    /// <summary>
    /// Builds a half-open-looking range text; e.g. 2024-01-05 and no end gives "[2024-01-05,)", no
    /// start and 2024-02-01 gives "(,2024-02-01]". Both null gives "".
    /// </summary>
    public static string CreateDateRangeFilterValue(DateTime? apoImerominia, DateTime? eosImerominia)
    {
        if (!(apoImerominia.HasValue || eosImerominia.HasValue))
        {
            return "";
        }

        var filterStringBU = new System.Text.StringBuilder();

        if (apoImerominia.HasValue)
        {
            // Dates are written as yyyy-MM-dd and the time part is dropped.
            filterStringBU.Append($@"[{apoImerominia.Value.ToString("yyyy-MM-dd")}");
        }
        else
        {
            filterStringBU.Append("(");
        }

        filterStringBU.Append(",");

        if (eosImerominia.HasValue)
        {
            filterStringBU.Append($"{eosImerominia.Value.ToString("yyyy-MM-dd")}]");
        }
        else
        {
            filterStringBU.Append(")");
        }

        return filterStringBU.ToString();
    }

    // Convert a list of FilterType items to a string that is accepted by the server as a filter (CreateValue)

    public static string? EnumerableToPropertyFilterValue<T>(IEnumerable<T> list, bool includeNulls = false)
    {
        // If the list is null, return null

        if (list == null)
        {
            return null;
        }

        // Initialize a new string

        var value = "";

        // If nulls are not allowed:

        if (!includeNulls)
        {
            // Remove any nulls from the list

            list = list.Where(i => i != null);
        }

        // If the list is empty, return an empty string

        if (list.Count() == 0)
        {
            return "";
        }

        // Convert each item in the list to a string and join them together with commas

        if (typeof(T) == typeof(string))
        {
            value = "{" + string.Join(",", list.Distinct().Select(d => $"{d}")) + "}";
        }
        else
        {
            value = "{" + string.Join(",", list.Distinct()) + "}";
        }

        return value;
    }

    /// <summary>
    /// Reads the first filter matching filterKey as one value or as a {a,b} set. Any conversion
    /// error returns false with a null result, but the filter has already been removed when remove
    /// is true.
    /// </summary>
    private static bool TryExtractFilter<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType[]? filterValue, bool remove)
    {
        // Initialize the filterValue to null

        filterValue = null;

        // Check if there are filters and a filterKey

        if (filters != null && filterKey != null)
        {
            // Try to find the filter with the specified filterKey

            var filter = filters.Where(x => x.PropertyName.ToLower() == filterKey.ToLower()).FirstOrDefault();

            // If the filter is found

            if (filter != null)
            {
                // If remove is true, remove the filter from the list

                if (remove)
                {
                    filters.Remove(filter);
                }

                // Get the TypeConverter for the specified type

                var converter = TypeDescriptor.GetConverter(typeof(FilterType));

                // If the TypeConverter is not null

                if (converter != null)
                {
                    try
                    {
                        // If the filter value is in the format of a set of values

                        if (filter.Filter != null && filter.Filter.ToString().StartsWith("{") && filter.Filter.ToString().EndsWith("}"))
                        {
                            // Convert the filter value to an array of the specified type

                            // Current filterValue takes > 1 values, eg. {val1,val2,...}

                            filterValue = GetEnumerableFilter<FilterType>(filter.Filter.ToString(), converter, ',');
                        }
                        else
                        {
                            // Convert the filter value to the specified type and return it in an array

                            // Current filterValue takes 1 value

                            filterValue = new[] { (FilterType)converter.ConvertFromString(filter.Filter?.ToString()) };
                        }

                        return true;
                    }
                    catch
                    {
                        // If the conversion fails, set filterValue to null and return false

                        filterValue = null;

                        return false;
                    }
                }
            }
        }

        // Return false if the filters or the filterKey is null, or the filter is not found

        return false;
    }

    /// <summary>
    /// Text not wrapped in braces yields an empty array rather than null.
    /// </summary>
    public static FilterType[]? GetEnumerableFilter<FilterType>(string filterString, char splitChar = ',')
    {
        var converter = TypeDescriptor.GetConverter(typeof(FilterType));

        return GetEnumerableFilter<FilterType>(filterString, converter, splitChar);
    }

    public static FilterType[]? GetEnumerableFilter<FilterType>(string filterString, TypeConverter converter, char splitChar = ',')
    {
        if (!string.IsNullOrEmpty(filterString) && filterString.StartsWith("{") && filterString.EndsWith("}"))
        {
            return filterString.Substring(1, filterString.Length - 2).Split(splitChar).Select(si => (FilterType)converter.ConvertFromString(si)).ToArray();
        }

        return Array.Empty<FilterType>();
    }

    /// <summary>
    /// An empty set "{}" still splits into one empty item, so First has an element to return.
    /// </summary>
    private static bool TryExtractFilterSingle<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType? filterValue, bool remove)
    {
        if (TryExtractFilter<FilterType>(filters, filterKey, out var retVal, remove))
        {
            filterValue = retVal.First();
            return true;
        }

        filterValue = default;
        return false;
    }

    /// <summary>
    /// The boolean result is discarded; a missing or unconvertible filter only shows as a null out
    /// value.
    /// </summary>
    public static void ExtractFilterVal<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType? filterValue, bool remove = true)
        where FilterType : struct
        => TryExtractFilterSingle<FilterType?>(filters, filterKey, out filterValue, remove);

    public static void ExtractFilterRef<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType? filterValue, bool remove = true)
        where FilterType : class
        => TryExtractFilterSingle<FilterType>(filters, filterKey, out filterValue, remove);

    /// <summary>
    /// With remove false only the first matching filter is read, as it would be found again on
    /// every pass. With remove true every matching filter is drained and their
    /// values concatenated.
    /// </summary>
    public static void ExtractFilterArray<FilterType>(List<PropertyFilter> filters, string filterKey, out FilterType?[]? filterValues, bool remove = true)
    {
        // Initialize a new list to store the filter values

        var allVals = new List<FilterType?>();

        // Extract the filter value

        while (TryExtractFilter<FilterType>(filters, filterKey, out var newVals, remove))
        {
            // Add all the extracted values to the list

            allVals.AddRange(newVals);

            if (!remove)
            {
                break;
            }
        }

        // If the values list is not empty, convert it to an array and return it

        filterValues = allVals.Any() ? allVals.ToArray() : null;
    }
}
