/*
 * Narrows the sidebar menu for this app. It first runs the inherited filter with the upper-level
 * flag set. It then removes the "my profile" and "my misthodosies" entries, and their parent group
 * when both are hidden, according to two flags in the state service's options. The result is
 * returned sorted by Order.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;

public class MisthodosiaSidebarMenuManager : ProsopikoSidebarMenuManager
{
    private IMisthodosiaAppStateService _misthodosiaAppState { get; set; }

    public MisthodosiaSidebarMenuManager
    (
        IMisthodosiaAppStateService misthodosiaAppState
    ) : base(misthodosiaAppState)
    {
        this._misthodosiaAppState = misthodosiaAppState;
    }

    public override List<MenuItem> FilterVisibleMenuItemsByOptions
    (
        List<MenuItem> menuItems,
        bool isCalledFromUpperLevelApp = false
    )
    {
        // The base result is copied so removals here do not change the list the base method
        // returned.
        var filteredMenuItemsProsopiko = base.FilterVisibleMenuItemsByOptions(menuItems, true);
        var filteredMenuItemsMisthodosia = new List<MenuItem>(filteredMenuItemsProsopiko);
        // Without options the base result is returned as is, without the Order sort below.
        if(this._misthodosiaAppState.MisthodosiaFrontEndOptions == null)
        {
            return filteredMenuItemsMisthodosia; 
        }
        var showMenuItemMyProfile = this._misthodosiaAppState.MisthodosiaFrontEndOptions.IsMenuItemMyProfileVisible;
        bool showMenuItemMyMisthApps = this._misthodosiaAppState.MisthodosiaFrontEndOptions.IsMenuItemMyMisthodosiesVisible;

        // iterate through the menuitems and show or not myprofile and mymisthodosies menuitems
        for (int i = filteredMenuItemsMisthodosia.Count - 1; i >= 0; --i)
        {
            var element = filteredMenuItemsMisthodosia[i];
            if (element.Title == "Δεδομένα μου")
            {
                // The group entry goes only when both child entries are hidden, so hiding just the
                // profile keeps the group with the misthodosies entry.
                if (!showMenuItemMyProfile && !showMenuItemMyMisthApps)
                {
                    filteredMenuItemsMisthodosia.RemoveAt(i);
                }
            }
            if (element.Path == "/m/profile")
            {
                if (!showMenuItemMyProfile)
                {
                    filteredMenuItemsMisthodosia.RemoveAt(i);
                }
            }
            if (element.Path == "/m/misthodosies-mou")
            {
                if (!showMenuItemMyMisthApps)
                {
                    filteredMenuItemsMisthodosia.RemoveAt(i);
                }
            }
        }
        return filteredMenuItemsMisthodosia.OrderBy(x => x.Order).ToList();
    }
}
