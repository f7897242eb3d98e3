/*
 * Holds a plain pair of string Key and Value, with no mapping attributes.
 */
namespace FenraRo.Finance.Supplies.Core.Models.Kimdis
{
    public class DataItem
    {
        public string Key { get; set; }
        
        public string Value { get; set; }
        
        
    }
}
