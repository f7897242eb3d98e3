/*
 * Help link entry whose title, path and icon default to empty.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class HelpItem
{
    public string Title { get; set; } = "";
    public string Path { get; set; } = "";
    public string Icon { get; set; } = "";
}
