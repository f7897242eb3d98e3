/*
 * One named filter with its text value and an optional parent property name, the entry that
 * FilterHelper reads and writes.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class PropertyFilter
    {
        public string PropertyName { get; set; }
        public string Filter { get; set; }
        public string ParentPropertyName { get; set; }

        public PropertyFilter(string propertyName, string filter)
        {
            PropertyName = propertyName;
            Filter = filter;
        }

        /// <summary>
        /// The parent name comes before the filter value here, while the two-argument constructor
        /// takes the value second.
        /// </summary>
        public PropertyFilter(string propertyName, string parentPropertyName, string filter)
        {
            PropertyName = propertyName;
            Filter = filter;
            ParentPropertyName = parentPropertyName;
        }

        /// <summary>
        /// Leaves all three properties null.
        /// </summary>
        public PropertyFilter()
        {
        }
    }
}
