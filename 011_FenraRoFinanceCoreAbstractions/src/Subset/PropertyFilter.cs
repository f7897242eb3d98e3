/*
 * One filter: a property name and its raw text, which FilterHelper reads as one value or as a
 * braced comma list.
 */
namespace FenraRo.Finance.Core.Abstractions.Subset
{
    public class PropertyFilter
    {
        public string PropertyName;
        public string Filter;

        public PropertyFilter(string propertyName, string filter)
        {
            PropertyName = propertyName;
            Filter = filter;
        }
    }
}
