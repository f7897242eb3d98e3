using System.Linq;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

/// <summary>
/// Removes sidebar entries that the front-end options or the current user's permissions do not
/// allow.
/// </summary>
public class ProsopikoSidebarMenuManager : ISidebarMenuManager
{
    private IProsopikoAppStateService _prosopikoAppState { get; set; }

    public ProsopikoSidebarMenuManager(IProsopikoAppStateService prosopikoAppStateService)
    {
        _prosopikoAppState = prosopikoAppStateService;
    }

    public virtual List<MenuItem> FilterVisibleMenuItemsByOptions(List<MenuItem> menuItems, bool isCalledFromUpperLevelApp = false)
    {
        // Works on a copy and walks the original backwards so RemoveAt on the copy keeps indexes
        // aligned with menuItems; each item must match at most one rule or a second RemoveAt would
        // shift indexes.
        var filtered = new List<MenuItem>(menuItems);
        if (_prosopikoAppState.ProsopikoFrontEndOptions == null)
        {
            // Without options every entry stays visible.
            return filtered;
        }

        for (int i = menuItems.Count - 1; i >= 0; i--)
        {
            var item = menuItems[i];

            // items based on options
            if (item.Path == "/profile" && (!_prosopikoAppState.ProsopikoFrontEndOptions.IsMenuItemMyProfileVisible || isCalledFromUpperLevelApp))
            {
                filtered.RemoveAt(i);
            }

            if (item.Path == "/adeiologio" && !_prosopikoAppState.ProsopikoFrontEndOptions.IsMenuItemAdeiesVisible)
            {
                filtered.RemoveAt(i);
            }

            if (item.Title == "Ωρομέτρηση")
            {
                // Hidden when the option is off, no user is known, or the user has neither the
                // timekeeping permission nor web clock-ins.
                if (!_prosopikoAppState.ProsopikoFrontEndOptions.IsMenuItemOrometrisiVisible ||
                    _prosopikoAppState.User == null ||
                    (!_getIsOrometrisiMenuEnabled() && !_prosopikoAppState.User.IsWebChtypimataEnabled))
                {
                    filtered.RemoveAt(i);
                }
                else
                {
                    if (!_getIsOrometrisiMenuEnabled())
                    {
                        // The item's SubMenu is replaced on the shared MenuItem, so the trimming
                        // persists into later calls.
                        item.SubMenu = item.SubMenu.Where(sm => sm.Path != "/chtypimata" && sm.Path != "/dedoulevmena").ToList();
                    }

                    if (!_prosopikoAppState.User.IsWebChtypimataEnabled)
                    {
                        item.SubMenu = item.SubMenu.Where(sm => sm.Path != "/webchtypimata").ToList();
                    }

                    // A group left with no sub-entries is dropped rather than shown empty.
                    if (!item.SubMenu.Any())
                    {
                        filtered.RemoveAt(i);
                    }
                }
            }

            if (item.Path == "/vardiologio" && !_getIsVardiologioMenuEnabled())
            {
                filtered.RemoveAt(i);
            }
        }

        return filtered;
    }

    private bool _getIsVardiologioMenuEnabled()
    {
        if (_prosopikoAppState.User == null)
        {
            return false;
        }

        // A null permission flag means "not set": administrators and staff-office employees get
        // the menu by default.
        if (_prosopikoAppState.User.IsPermissionVardiologioEnabled == null &&
            _prosopikoAppState.User.IsAdminOrYpallilosGrafeiouProsopikou())
        {
            return true;
        }

        if (_prosopikoAppState.User.IsPermissionVardiologioEnabled == true)
        {
            // An explicit grant still requires at least one unit id in the comma-separated list,
            // e.g. "3,7" enables it and "" does not.
            return FilterHelper.GetEnumerableFilter<int>(_prosopikoAppState.User.MonadesIdsPermissionVardiologio, ',').Any();
        }

        return false;
    }
    private bool _getIsOrometrisiMenuEnabled()
    {
        if (_prosopikoAppState.User == null)
        {
            return false;
        }

        // Like the shift-roster rule, but service unit heads also get the default when the flag is
        // null.
        if (_prosopikoAppState.User.IsPermissionOrometrisiEnabled == null &&
            (_prosopikoAppState.User.IsAdminOrYpallilosGrafeiouProsopikou() ||
            _prosopikoAppState.User.TopothetisiRole == TopothetisiRole.ProistamenosSeKapoiaMonada))
        {
            return true;
        }

        if (_prosopikoAppState.User.IsPermissionOrometrisiEnabled == true)
        {
            return FilterHelper.GetEnumerableFilter<int>(_prosopikoAppState.User.MonadesIdsPermissionOrometrisi, ',').Any();
        }

        return false;
    }


}
