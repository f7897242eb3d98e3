using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

/// <summary>
/// Picks the sidebar entries that the front-end options and the user allow.
/// </summary>
public interface ISidebarMenuManager
{
    List<MenuItem> FilterVisibleMenuItemsByOptions(List<MenuItem> menuItems, bool isCalledFromUpperLevelApp = false);
}
