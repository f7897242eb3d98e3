/*
 * Supplies the sidebar menu filter for this app. The virtual method returns every item, ignoring
 * both the app state it receives and the upper-level flag.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services
{
    public class OrganogrammaSidebarMenuManager : ISidebarMenuManager
    {
        private IOrganogrammaAppStateService _orgAppState { get; set; }

        public OrganogrammaSidebarMenuManager(
            IOrganogrammaAppStateService prosopikoAppStateService)
        {
            _orgAppState = prosopikoAppStateService;
        }

        public virtual List<MenuItem> FilterVisibleMenuItemsByOptions(List<MenuItem> menuItems,
            bool isCalledFromUpperLevelApp = false)
        {
            // Copies the list, so adding to or removing from the result leaves the caller's list
            // unchanged, though the items themselves are shared.
            return new List<MenuItem>(menuItems);
        }
    }
}
