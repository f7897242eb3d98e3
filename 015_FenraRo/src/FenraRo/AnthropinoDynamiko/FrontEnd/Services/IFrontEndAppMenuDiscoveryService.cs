using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

/// <summary>
/// One app module's menu entries and help links, which the start-up registers in the front end's
/// menu.
/// </summary>
public interface IFrontEndAppMenuDiscoveryService
{
    List<HelpItem> GetHelpItems();
    List<MenuItem> GetMenuItems();
    List<MenuItem> GetProsopipoimeniPriroforisiMenuItems();
}
