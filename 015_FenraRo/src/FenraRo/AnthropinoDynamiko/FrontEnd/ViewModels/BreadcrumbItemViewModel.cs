/*
 * Data for one breadcrumb entry: link, title and active or disabled flags.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class BreadcrumbItemViewModel
{
    public string? Link { get; set; }
    public string? Title { get; set; }
    public bool Active { get; set; }
    public bool Disabled { get; set; }
}
