using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Core.Models;

/// <summary>
/// A request object for fetching a subset of data (eg. from a database)
/// </summary>
public class SubsetRequest
{
    /// <summary>
    /// The start index of the subset of data to fetch
    /// </summary>
    public int StartIndex { get; set; }

    /// <summary>
    /// The length of the subset of data to fetch
    /// </summary>
    public int Length { get; set; }

    /// <summary>
    /// The filter operator to be used when multiple filters are present in the request
    /// </summary>
    public FilterOperator FilterOperator { get; set; }

    /// <summary>
    /// The request type
    /// </summary>
    public SubsetRequestOperation Operation { get; set; }

    /// <summary>
    /// A collection of filters to be applied to the subset of data to fetch
    /// </summary>
    public List<PropertyFilter> Filters { get; set; } = new();

    /// <summary>
    /// A collection of sorting criteria to be applied to the subset of data to fetch
    /// </summary>
    public List<PropertySort> Sorts { get; set; } = new();

    /// <summary>
    /// Initializes a new instance of the <see cref="SubsetRequest"/> class with default values
    /// </summary>
    public SubsetRequest()
    {
        // Default page is the first 10 records, with filters combined using And.
        Length = 10;
        StartIndex = 0;
        FilterOperator = FilterOperator.And;
        Filters = new List<PropertyFilter>();
        Sorts = new List<PropertySort>();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="SubsetRequest"/> class with a specified length of data to fetch
    /// </summary>
    /// <param name="length">The length of the subset of data to fetch</param>
    public SubsetRequest(int length)
    {
        StartIndex = 0;
        FilterOperator = FilterOperator.And;
        Filters = new List<PropertyFilter>();
        Sorts = new List<PropertySort>();
        Length = length;
    }

    /// <summary>
    /// Resets the properties of the <see cref="SubsetRequest"/> instance to their default values
    /// </summary>
    public void Nullify()
    {
        StartIndex = 0;
        FilterOperator = FilterOperator.And;
        Filters = new List<PropertyFilter>();
        Sorts = new List<PropertySort>();
    }

    /// <summary>
    /// Creates a new instance of the <see cref="SubsetRequest"/> class with the same property values as the current instance, with an optional new length
    /// </summary>
    /// <param name="withLength">The length of the new subset of data to fetch</param>
    /// <returns>A new instance of the <see cref="SubsetRequest"/> class with the same property values as the current instance, with an optional new length</returns>
    public SubsetRequest Clone(int? withLength = null)
    {
        // Drop invalid filters

        RemoveInvalidFilters();
        // Both calls change this instance too, not just the clone.
        RemoveInvalidSorts();

        // Lists are copied but the PropertyFilter and PropertySort objects are shared, so editing
        // a filter in the clone also changes the original.
        var clone = new SubsetRequest
        {
            StartIndex = StartIndex,
            Length = withLength ?? Length,
            FilterOperator = this.FilterOperator,
            Filters = new List<PropertyFilter>(Filters),
            Sorts = new List<PropertySort>(Sorts),
        };

        return clone;
    }

    public void RemoveInvalidFilters()
    {
        if (Filters == null)
        {
            return;
        }

        // Keeps the first filter for each name, compared case-sensitively, and then drops those
        // whose value is null; a later duplicate with a value is not kept in place of a null first
        // one.
        Filters = Filters
            .DistinctBy(f => f.PropertyName)
            .Where(
                p => p.Filter != null)
            .ToList();
    }

    public void RemoveInvalidSorts()
    {
        if (Sorts == null)
        {
            return;
        }

        Sorts = Sorts
            .DistinctBy(f => f.PropertyName)
            .ToList();
    }

    /// <summary>
    /// Matches names exactly, so "Name" and "name" become two filters here.
    /// </summary>
    public void AddOrUpdateFilter(PropertyFilter filter)
    {
        var f = Filters.FirstOrDefault(f => f.PropertyName == filter.PropertyName);

        if (f != null)
        {
            f.Filter = filter.Filter;
        }
        else
        {
            Filters.Add(filter);
        }
    }

    public void RemoveFilter(string propFilterName)
    {
        var filter = Filters.FirstOrDefault(f => f.PropertyName == propFilterName);

        if (filter != null)
        {
            Filters.Remove(filter);
        }
    }

    public void AddOrUpdateSort(PropertySort sort)
    {
        var f = Sorts.FirstOrDefault(f => f.PropertyName == sort.PropertyName);

        if (f != null)
        {
            f.IsDescending = sort.IsDescending;
        }
        else
        {
            Sorts.Add(sort);
        }
    }

    /// <summary>
    /// Add the provided filters to Filters if the corresponding filter does not already exist
    /// </summary>
    /// <param name="filters">The filters to apply</param>
    public void ApplyFiltersAndKeepExisting(List<PropertyFilter> filters)
    {
        // Filters are copied into new PropertyFilter objects, so later edits to the source list do
        // not reach this request.
        foreach (var filter in filters)
        {
            if (!this.Filters.Any(f => f.PropertyName == filter.PropertyName))
            {
                Filters.Add(new PropertyFilter(filter.PropertyName, filter.Filter));
            }
        }
    }
}
