/*
 * Names one property to sort by and its direction; the two-argument constructor defaults to
 * ascending, with IsDescending false.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Core.Models;

public class PropertySort
{
    public PropertySort()
    {
    }

    public PropertySort(string propertyName, bool descending = false)
    {
        PropertyName = propertyName;
        IsDescending = descending;
    }

    public string PropertyName { get; set; }

    public bool IsDescending { get; set; }
}
