/*
 * Describes one resource option: key value, display text and colour name.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class KeliResource
{
    public string Text { get; set; }
    public string Value { get; set; }
    public string Color { get; set; }
}
