/*
 * Supplies the help links and the navigation menus of the staff (Prosopiko) front-end app through
 * IFrontEndAppMenuDiscoveryService. The menus are fixed in field initializers, and each getter
 * hands back its list as it is. Because of that, a caller that changes a returned list changes
 * what this service instance returns on every later call. Role lists and Order values are only
 * data here; this code neither filters nor sorts by them.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public class ProsopikoFrontEndAppMenuService : IFrontEndAppMenuDiscoveryService
{
    /// <summary>
    /// Returns the stored list itself, not a copy.
    /// </summary>
    public List<HelpItem> GetHelpItems()
    {
        return HelpItems;
    }

    /// <summary>
    /// Returns the main menu tree as stored. Top-level entries carry Order values 20 through 80,
    /// and some of them have sub-menus.
    /// </summary>
    public List<MenuItem> GetMenuItems()
    {
        return MenuItems;
    }

    /// <summary>
    /// Returns the personalised-portal menu, which holds only the profile entry.
    /// </summary>
    public List<MenuItem> GetProsopipoimeniPriroforisiMenuItems()
    {
        return ProsopipoimeniPriroforisiMenuItems;
    }

    /// <summary>
    /// Unlike the menu entries, these help items point outside the app rather than to in-app
    /// routes.
    /// </summary>
    private List<HelpItem> HelpItems = new()
    {
        new HelpItem
        {
            Title = "Εγχειρίδιο Χρήσης Οργανογράμματος",
            Path = "https://wiki.example/doku.php?id=enduser:manual-xrisis-kentrikou-organogrammatos",
            Icon = "fas fa-book"
        },
        new HelpItem
        {
            Title = "Εκδόσεις HRIS",
            Path = "https://console.example/PublicProductsSimple/ProductVersions/1cc1d5e2-a19a-4249-efe7-08d94dd846ac",
            Icon = "fas fa-book"
        }
    };

    /// <summary>
    /// A one-item menu for the personalised view. Its entry requires AppRole.EmployeePortalAccess
    /// and has Order 5.
    /// </summary>
    private List<MenuItem> ProsopipoimeniPriroforisiMenuItems = new()
    {
        new MenuItem
        {
            Title = "Προφίλ",
            Path = "/profile",
            Icon = "fas fa-user",

            Order = 5,
            RolesRequired = new List<AppRole>
            {
                AppRole.EmployeePortalAccess
            }
        }
    };
    
    /// <summary>
    /// Four entries require the same three roles: the employees group, scoring, evaluations, Ergani
    /// files, and dynamic views. The shift roster (Vardiologio), time-keeping (Oromtrisi) and leave
    /// book (Adeiologio) entries leave RolesRequired unset. The dynamic-views path ends with the
    /// integer value of HrApp.Prosopiko.
    /// </summary>
    private List<MenuItem> MenuItems = new()
    {
        new MenuItem
        {
            // A parent group with no Path of its own. The "has-sub" CSS class marks that it holds
            // a SubMenu.
            Title = "Εργαζόμενοι",
            Icon = "fas fa-users",
            Order = 20,
            CssClass = "has-sub",
            RolesRequired = new List<AppRole>
            {
                AppRole.ErgazomenoiAccess,
                AppRole.ErgazomenoiManagement,
                AppRole.AxiologitisManagement
            },
            SubMenu = new List<MenuItem>
            {
                new MenuItem
                {
                    // Sub-menu entries set only a title, a path and an icon, with no Order or
                    // RolesRequired of their own.
                    Title = "Λίστα",
                    Path = "/Ergazomenoi",
                    Icon = "fas fa-user-clock"
                },
                new MenuItem
                {
                    Title = "Υπολογισμοί",
                    Path = "/ypologismosprosopikoulist",
                    Icon = "fas fa-calculator"
                },
                new MenuItem
                {
                    Title = "Αρχεία",
                    Path = "/arxeia",
                    Icon = "fas fa-clipboard-list"
                },
                new MenuItem
                {
                    Title = "Εντάξεις/Αποχωρήσεις",
                    Path = "/entaksi-apochorisi",
                    Icon = "fas fa-list"
                },
                new MenuItem
                {
                    Title = "Αναπηρίες",
                    Path = "/anapiries",
                    Icon = "far fa-life-ring"
                }
            }
        },
        new MenuItem
        {
            Title = "Μοριοδοτήσεις",
            Path = "/Moriodotiseis",
            Icon = "fas fa-list-ol",
            RolesRequired = new List<AppRole>
            {
                AppRole.ErgazomenoiAccess,
                AppRole.ErgazomenoiManagement,
                AppRole.AxiologitisManagement
            },
            Order = 25
        },
        new MenuItem
        {
            Title = "Αξιολογήσεις",
            Path = "/Axiologiseis",
            Icon = "fas fa-check-double",
            RolesRequired = new List<AppRole>
            {
                AppRole.ErgazomenoiAccess,
                AppRole.ErgazomenoiManagement,
                AppRole.AxiologitisManagement
            },
            Order = 26
        },
        new MenuItem
        {
            Title = "Βαρδιολόγιο",
            Path = "/vardiologio",
            Icon = "fas fa-user-clock",
            Order = 27
        },
        new MenuItem
        {
            Title = "Ωρομέτρηση",
            Icon = "fas fa-id-card-alt",
            Order = 40,
            CssClass = "has-sub",
            SubMenu = new List<MenuItem>
            {
                new MenuItem
                {
                    // The time-keeping group's children, which, like the group itself, set no
                    // roles.
                    Title = "Προβ.Χτυπημάτων",
                    Path = "/chtypimata",
                    Icon = "fas fa-user-clock"
                },
                new MenuItem
                {
                    Title = "Δεδουλευμένα",
                    Path = "/dedoulevmena",
                    Icon = "fas fa-briefcase"
                },
                new MenuItem
                {
                    Title = "Web Χτυπήματα",
                    Path = "/webchtypimata",
                    Icon = "fas fa-rss"
                },
                new MenuItem
                {
                    Title = "Όρια Υπερωριών",
                    Path = "/OriaYperorias",
                    Icon = "fas fa-sort-amount-up"
                }
            }
        },
        new MenuItem
        {
            Title = "Αδειολόγιο",
            Path = "/adeiologio",
            Icon = "fas fa-umbrella-beach",
            Order = 50
        },
        new MenuItem
        {
            Title = "Αρχεία Εργάνη",
            Path = "/archeiaErgani",
            Icon = "far fa-file-alt",
            Order = 60,
            RolesRequired = new List<AppRole>
            {
                AppRole.ErgazomenoiAccess,
                AppRole.ErgazomenoiManagement,
                AppRole.AxiologitisManagement
            }
        },
        new MenuItem
        {
            Title = "Δυναμικές Προβολές",
            Path = $"/DynamikesProvoles/{(int) HrApp.Prosopiko}",
            Icon = "fas fa-print",
            Order = 80,
            RolesRequired = new List<AppRole>
            {
                AppRole.ErgazomenoiAccess,
                AppRole.ErgazomenoiManagement,
                AppRole.AxiologitisManagement
            }
        }
    };
}
