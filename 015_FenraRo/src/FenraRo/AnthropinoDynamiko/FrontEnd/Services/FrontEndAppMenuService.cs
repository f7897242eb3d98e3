/*
 * Builds and holds the navigation menu and help items for the Blazor front end. The constructor
 * fills MenuItems with a fixed default tree. The Register methods then append entries and re-sort
 * by Order, and each sort replaces the list instance. ExtractFirstLevelMenuItemsWithRole removes
 * the "Μισθοδοσία" and "Προσωπικό" groups and lifts their submenus to the top level when the
 * user's role allows it. It changes the shared MenuItems list in place, so a second call works on
 * the already flattened list. RolesRequired is checked only for those two groups, and ExcludedApps
 * is stored but never read in this class.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Services;

public class FrontEndAppMenuService
{
    private readonly BlazorAppOptions blazorAppOptions;

    /// <summary>
    /// Grows only through RegisterHelpItems. This class never reads it.
    /// </summary>
    public List<HelpItem> HelpItems { get; private set; }
    /// <summary>
    /// Each Register call assigns a newly sorted list, so a reference obtained earlier no longer
    /// reflects later registrations.
    /// </summary>
    public List<MenuItem> MenuItems { get; private set; }

    public FrontEndAppMenuService(BlazorAppOptions blazorAppOptions)
    {
        // HelpItems is created here, while MenuItems is first assigned inside
        // RegisterDefaultMenuItems. Any Register call made before that would fail on a null list.
        HelpItems = new List<HelpItem>();

        // Must be set before the defaults are built, because several paths append
        // blazorAppOptions?.HrApp. If the options are null, nothing is appended, giving for
        // example "/Diaxeirisi/MazikesEnergeies".
        this.blazorAppOptions = blazorAppOptions;

        RegisterDefaultMenuItems();
    }

    public List<MenuItem> ExtractFirstLevelMenuItemsWithRole(AppUserDto user)
    {
        Console.WriteLine("ExtractFirstLevelMenuItemsWithRole Started");
        var menuItemsToRemove = new List<MenuItem>();
        var menuItemsToAdd = new List<MenuItem>();

        // Only exact title matches are touched, and neither title is among the defaults, so only
        // groups added through the Register methods are affected. Changes are collected and
        // applied after the loop, because removing from a List while enumerating it throws
        // InvalidOperationException.
        foreach (var item in MenuItems)
        {
            if (item.Title == "Μισθοδοσία" || item.Title == "Προσωπικό")
            {
                // A group is expanded when its RolesRequired is empty (open to everyone) or
                // contains the user's role. A null RolesRequired, or a role that does not match,
                // removes the group and drops its children too. For example, roles {Diacheiristis}
                // with a Proistamenos user removes the group and adds nothing.
                if (item.RolesRequired != null && (item.RolesRequired.Count == 0 || (item.RolesRequired.Count > 0 && item.RolesRequired.Contains(user.Role))))
                {
                    menuItemsToAdd.AddRange(item.SubMenu);
                    menuItemsToRemove.Add(item);
                }
                else
                {
                    menuItemsToRemove.Add(item);
                }
            }
        }

        if (menuItemsToRemove.Any())
        {
            foreach (var itemToRemove in menuItemsToRemove)
            {
                MenuItems.Remove(itemToRemove);
            }
        }

        if (menuItemsToAdd.Any())
        {
            // The re-sort places lifted children by their own Order values rather than at the
            // removed group's position.
            RegisterMenuItems(menuItemsToAdd);
        }

        Console.WriteLine("ExtractFirstLevelMenuItemsWithRole Finished");
        // Returns the service's own list, so the caller and the service share one instance until
        // the next Register call.
        return MenuItems;
    }

    public void RegisterMenuItem(MenuItem menuItem)
    {
        RegisterMenuItems(new List<MenuItem>() { menuItem });
    }

    public void RegisterMenuItems(List<MenuItem> menuItems)
    {
        MenuItems.AddRange(menuItems);
        // OrderBy is a stable sort, so equal Order values keep their insertion order. For example,
        // the two "Παρουσιολόγια" entries, both with Order 110, stay in the order they were added.
        MenuItems = MenuItems.OrderBy(x => x.Order).ToList();
    }

    /// <summary>
    /// Builds a group header: an empty Path and the "has-sub" CssClass mark it as a container.
    /// rolesRequired is stored as passed, so null makes ExtractFirstLevelMenuItemsWithRole drop the
    /// group if it has one of the two flattened titles.
    /// </summary>
    public void RegisterSubMenuItem(string title, string icon, int order, List<AppRole> rolesRequired, List<MenuItem> subMenu)
    {
        var menuItem = new MenuItem();
        menuItem.Title = title;
        menuItem.Icon = icon;
        menuItem.Order = order;
        menuItem.Path = "";
        menuItem.CssClass = "has-sub";
        menuItem.RolesRequired = rolesRequired;
        RegisterSubMenuItem(menuItem, subMenu);
    }
    public void RegisterSubMenuItem(MenuItem menuItem, List<MenuItem> subMenu)
    {
        menuItem.SubMenu = subMenu;
        MenuItems.Add(menuItem);
        MenuItems = MenuItems.OrderBy(x => x.Order).ToList();
    }

    public void RegisterHelpItems(List<HelpItem> helpItems)
    {
        HelpItems.AddRange(helpItems);
    }

    private void RegisterDefaultMenuItems()
    {
        // Order 1 with no roles puts the home entry first after any sort.
        var menuItems = new List<MenuItem>()
        {
            new MenuItem { Title = "Αρχική", Path = "/", Icon = "fas fa-home", Order = 1 },
        };

        #region Notifications List
        menuItems.Add(
            new MenuItem
            {
                Title = "Ειδοποιήσεις",
                Icon = "fa fa-bell",
                CssClass = "has-sub",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud },
                Order = 100,
                SubMenu = new List<MenuItem>()
                {
                    new MenuItem { Title = "Emails", Path = "/NotificationJobsList", Icon = "far fa-envelope" },
                    new MenuItem { Title = "Εσωτερικές", Path = "/InAppNotificationsList", Icon = "far fa-dot-circle" },
                }
            });
        #endregion

        #region Παρουσιολόγια
        // Shares Title and Order with the Anathesi entry below but links to a different page.
        // Since this class does not filter by RolesRequired for these items, both stay in
        // MenuItems.
        menuItems.Add(
            new MenuItem
            {
                Title = "Παρουσιολόγια",
                Path = "/Parousiologia",
                Icon = "fa-regular fa-id-card",
                Order = 110,
                RolesRequired = new List<AppRole>() {
                    AppRole.Diacheiristis,
                    AppRole.YpallilosGrafeiouMisthodosias,
                    AppRole.Proistamenos,
                    AppRole.Ypeythynos
                },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud }
            });
        #endregion

        #region Παρουσιολόγια ΕΡΓΑΖΟΜΕΝΟΥ
        menuItems.Add(
            new MenuItem
            {
                Title = "Παρουσιολόγια",
                Path = "/ParousiologiaErgazomenou",
                Icon = "fa-regular fa-id-card",
                Order = 110,
                RolesRequired = new List<AppRole>() { AppRole.Anathesi },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud }
            });
        #endregion

        #region Δυναμικες Προβολες
        menuItems.Add(
            new MenuItem
            {
                Title = "Δυναμικές Προβολές",
                Path = "/DynamikesProvoles/0",
                Icon = "fas fa-print",
                Order = 111,
            });
        #endregion

        #region Προβολές
        menuItems.Add(
            new MenuItem
            {
                Title = "Προβολές",
                Path = "/m/provoles",
                Icon = "fas fa-table",
                Order = 112,
                CssClass = "",
                RolesRequired = new List<AppRole>()
                {
                    AppRole.Diacheiristis,
                    AppRole.Proistamenos,
                    AppRole.Ypeythynos,
                },
            });
        #endregion

        #region Εκκρεμότητες

        menuItems.Add(
            new MenuItem
            {
                Title = "Εκκρεμότητες",
                Path = "/ekkremotites",
                Icon = "far fa-sticky-note",
                HasExtraIcon = true,
                Order = 120,
                CssClass = "",
                RolesRequired = new List<AppRole>()
                {
                    AppRole.Diacheiristis,
                    AppRole.YpallilosGrafeiouMisthodosias,
                    AppRole.Proistamenos,
                    AppRole.Ypeythynos
                },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud }
            });
        #endregion

        #region Βοήθεια
        menuItems.Add(
            new MenuItem
            {
                Title = "Βοήθεια",
                Path = "/voitheia",
                Icon = "fas fa-question",
                Order = 150
            });
        #endregion


        // The group's four roles gate the header. Several children narrow access further to
        // Diacheiristis alone.
        var dioxeirisiMenuItem =
            new MenuItem
            {
                Title = "Διαχείριση",
                Path = "",
                Icon = "fas fa-tools",
                Order = 200,
                CssClass = "has-sub",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis, AppRole.YpallilosGrafeiouMisthodosias, AppRole.Ypeythynos, AppRole.Proistamenos },
                SubMenu = new List<MenuItem>()
            };

        #region Περιφερειακά
        // HrApp is appended to pick an app-specific page. For example, WorkCloud gives
        // "/Diaxeirisi/DiaxeirisiPeriferiakonWorkCloud".
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Περιφερειακά",
                Path = $"/Diaxeirisi/DiaxeirisiPeriferiakon{blazorAppOptions?.HrApp}",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis, AppRole.YpallilosGrafeiouMisthodosias, AppRole.Proistamenos, AppRole.Ypeythynos },
                Icon = "far fa-list-alt"
            });

        #endregion

        #region Μαζικές Ενέργειες
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Μαζικές Ενέργειες",
                Path = $"/Diaxeirisi/MazikesEnergeies{blazorAppOptions?.HrApp}",
                Icon = "far fa-list-alt",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis, AppRole.YpallilosGrafeiouMisthodosias, AppRole.Proistamenos, AppRole.Ypeythynos },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud },
            });

        #endregion


        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Χρήστες",
                Path = "/diaxeirisi/users",
                Icon = "fas fa-users",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud },
            });
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Ρυθμίσεις",
                Path = "/diaxeirisi/options",
                Icon = "fas fa-cogs",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis }
            });
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Λειτουργίες",
                Path = $"/diaxeirisi/Utilities{blazorAppOptions?.HrApp}",
                Icon = "fas fa-bolt",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis }
            });
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Εκτυπώσεις",
                Path = "/diaxeirisi/reports",
                Icon = "fas fa-print",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis },
                ExcludedApps = new List<HrApp>() { HrApp.WorkCloud },
            });
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Αρχεία Καταγραφής",
                Path = "/diaxeirisi/log-files",
                Icon = "fas fa-clipboard-list",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis }
            });
        dioxeirisiMenuItem.SubMenu.Add(
            new MenuItem
            {
                Title = "Εκδόσεις",
                Path = "/diaxeirisi/ekdoseis",
                Icon = "fas fa-info",
                RolesRequired = new List<AppRole>() { AppRole.Diacheiristis }
            });
        menuItems.Add(dioxeirisiMenuItem);


        // The defaults are added in ascending Order (1, 100, 110, 110, 111, 112, 120, 150, 200),
        // so the list starts sorted even though no sort runs here.
        MenuItems = menuItems;
    }

}
