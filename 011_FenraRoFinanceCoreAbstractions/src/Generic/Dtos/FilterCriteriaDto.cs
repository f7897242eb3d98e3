using FenraRo.Finance.Core.Abstractions.Subset;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace FenraRo.Finance.Core.Abstractions.Generic.Dtos;

public class FilterCriteriaDto
{
    /// <summary>
    /// Backing field for SqlParameterName. Null or empty means "use Name".
    /// </summary>
    private string? _sqlParameterName;
    /// <summary>
    /// Gets or sets a unique identifier for the filter.
    /// </summary>
    public string Name { get; set; }
    /// <summary>
    /// Gets or sets a user-friendly label for the filter.
    /// </summary>
    public string? Label { get; set; }
    /// <summary>
    /// Gets or sets the value of the filter.
    /// </summary>
    public object? Value { get; set; }
    /// <summary>
    /// Gets or sets the data type of the filter value.
    /// </summary>
    public string? Type { get; set; }
    /// <summary>
    /// Gets or sets a collection of key-value pairs for dropdown lists or similar form controls.
    /// </summary>
    public ICollection<KeyValuePair<object, string>>? DataMap { get; set; }

    /// <summary>
    /// Gets or sets the URL of a web service that provides the data map. 
    /// This allows the data map to be loaded dynamically from a remote source.
    /// </summary>
    public string? DataMapProviderUrl { get; set; }

    /// <summary>
    /// Gets or sets the Csv str of the data map from where it will be read
    /// without the need of a remote source.
    /// </summary>
    public string? DataMapCsv { get; set; }
    /// <summary>
    /// Gets or sets the selected list of ints
    /// This is mostly used for  filters with datamap.
    /// </summary>
    public List<object> SelectedList { get; set; }
    /// <summary>
    /// Gets or sets the selected date delimiter
    /// This is used only for  filters with type of datetime.
    /// </summary>
    public DateTime? SelectedDate { get; set; }

    /// <summary>
    /// Gets or sets the selected state of a filter, indicating whether the filter is active or not.
    /// </summary>
    public bool IsSelected { get; set; }
    /// <summary>
    /// Gets or sets whether the FilterControl is disabled
    /// </summary>
    public bool IsDisabled { get; set; }

    /// <summary>
    /// Gets or sets the SQL parameter name associated with the filter. 
    /// This is used when building database queries based on filters.
    /// If not explicitly set, it defaults to the value of the <see cref="Name"/> property.
    /// </summary>
    public string SqlParameterName
    {
        // An explicitly set name wins only when it is non-empty. Assigning null or "" brings back
        // the fallback to Name rather than blanking the parameter.
        get
        {
            if (!string.IsNullOrEmpty(_sqlParameterName))
            {
                return this._sqlParameterName;
            }

            // For example, a filter with Name "AA" and no explicit parameter name binds as "AA".
            return this.Name;
        }
        set => this._sqlParameterName = value;
    }

    /// <summary>
    /// Gets whether the DataMap has any data
    /// And the data type isn't boolean.
    /// This is used in the UI to determine whether to display a dropdown list for the filter values.
    /// </summary>
    public bool HasDropDown => this.DataMap != null
                               && this.DataMap.Any() && Type != "bool"; // bool already renders a dropdown

    /// <summary>
    /// Gets or sets whether the FilterControl is hidden from the UI.
    /// </summary>
    public bool IsHiddenFromUI { get; set; }

    /// <summary>
    /// Builds the query filter from whichever field fits the kind of filter: SelectedList for
    /// dropdowns, SelectedDate for "DateTime", Value otherwise. The branch order matters, because a
    /// dropdown with Type "DateTime" would still be joined as a list. The filter is keyed by Name,
    /// not SqlParameterName.
    /// </summary>
    public FenraRo.Finance.Core.Abstractions.Subset.PropertyFilter ToPropertyFilter()
    {
        // Multiple selections are pipe-joined through each item's ToString(), so a selection of 3
        // and 7 becomes "3|7". A null or empty list yields a null value instead of "".
        if (this.HasDropDown)
        {
            return new FenraRo.Finance.Core.Abstractions.Subset.PropertyFilter
                   (this.Name,
                    // also this handles the case if the Selection is Empty
                    this.SelectedList?.Any() == true ? string.Join("|", this.SelectedList) : null
                   );
        }
        else if (this.Type == "DateTime")
        {
            // The Type comparison is exact and case-sensitive. The time part is dropped and the
            // date is written as yyyy-MM-dd with the invariant culture, so the output does not
            // depend on the server locale.
            return new FenraRo.Finance.Core.Abstractions.Subset.PropertyFilter
                   (this.Name,
                    this.SelectedDate == null ? null
                                : Convert.ToDateTime(this.SelectedDate).Date
                                          .ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
        }
        else
        {
            // Covers scalars, bools and list types without a DataMap. The value is passed through
            // ToString() with the current culture, and null stays null.
            return new FenraRo.Finance.Core.Abstractions.Subset.
                PropertyFilter(this.Name, this.Value != null ? this.Value.ToString() : null);
        }
    }

    public FilterCriteriaDto()
    {
    }
}

/// <summary>
/// Int value paired with display text.
/// </summary>
public class IntModel
{
    public IntModel()
    {
    }

    public int Value { get; set; }
    public string? Text { get; set; }
}
