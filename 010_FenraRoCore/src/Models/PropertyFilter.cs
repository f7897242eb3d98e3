/*
 * Names a property to filter on and the filter value, optionally under a parent property; the
 * three-argument constructor takes the filter as a string.
 */
namespace FenraRo.Core.Models;

public class PropertyFilter
{
    public string PropertyName { get; set; }
    public object Filter { get; set; }

    public string ParentPropertyName { get; set; }

    public PropertyFilter(string propertyName, object filter)
    {
        PropertyName = propertyName;
        Filter = filter;
    }

    public PropertyFilter(string propertyName, string parentPropertyName, string filter)
    {
        PropertyName = propertyName;
        Filter = filter;
        ParentPropertyName = parentPropertyName;
    }

    public PropertyFilter()
    {

    }
}
