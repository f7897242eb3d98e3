/*
 * Carries a toggle's value and whether it is now selected.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class EgMultiToggleButtonEventArgs
{
    public string Value { get; set; }
    public bool IsSelected { get; set; }
}
