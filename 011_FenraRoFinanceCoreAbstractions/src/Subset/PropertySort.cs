/*
 * Sort instruction naming a property; the direction is ascending unless descending is passed as
 * true.
 */
namespace FenraRo.Finance.Core.Abstractions.Subset
{
    public class PropertySort
    {
        public string PropertyName;
        public bool isDescending;

        public PropertySort(string propertyName, bool descending = false)
        {
            PropertyName = propertyName;
            isDescending = descending;
        }
    }
}
