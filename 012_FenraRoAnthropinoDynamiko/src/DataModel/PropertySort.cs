/*
 * A property name with a sort direction, the entry that FilterHelper.FindSort looks up.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class PropertySort
    {
        public string PropertyName { get; set; }
        public bool isDescending { get; set; }

        /// <summary>
        /// Ascending unless descending is true.
        /// </summary>
        public PropertySort(string propertyName, bool descending = false)
        {
            PropertyName = propertyName;
            isDescending = descending;
        }

    }
}
