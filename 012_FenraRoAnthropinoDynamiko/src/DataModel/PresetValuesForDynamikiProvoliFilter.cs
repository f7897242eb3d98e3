/*
 * Holds one preset filter value typed as object, so any boxed value fits.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel;
public class PresetValuesForDynamikiProvoliFilter
{
    public object Value { get; set; }
}
