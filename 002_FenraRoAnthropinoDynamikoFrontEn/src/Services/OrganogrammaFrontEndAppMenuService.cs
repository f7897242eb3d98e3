/*
 * Supplies the Organogramma app's menu items, help links and a separate menu list through
 * IFrontEndAppMenuDiscoveryService. The items are fixed in field initializers. Each getter returns
 * the list instance itself, so any change a caller makes to a returned list stays in this service
 * instance for later calls.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using MenuItem = FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels.MenuItem;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public class OrganogrammaFrontEndAppMenuService : IFrontEndAppMenuDiscoveryService
{
    /// <summary>
    /// Each help entry carries a title, an external link and a Font Awesome icon class.
    /// </summary>
    private List<HelpItem> HelpItems = new List<HelpItem>
    {
        new HelpItem
        {
            Title = "Εγχειρίδιο Χρήσης Οργανογράμματος",
            Path = "https://wiki.fenraro.example/doku.php?id=enduser:manual-xrisis-kentrikou-organogrammatos",
            Icon = "fas fa-book"
        },
            new HelpItem
        {
            Title = "Εκδόσεις HRIS",
            Path = "https://console.fenraro.example/PublicProductsSimple/ProductVersions/1cc1d5e2-a19a-4249-efe7-08d94dd846ac",
            Icon = "fas fa-book"
        },
    };

    /// <summary>
    /// Holds no items, so GetProsopipoimeniPriroforisiMenuItems yields an empty list, not null.
    /// </summary>
    private List<MenuItem> ProsopipoimeniPriroforisiMenuItems = new List<MenuItem>
    {
    };

    /// <summary>
    /// All four entries require the same three roles and take Order values 20 to 23 in list order.
    /// Only the last entry, the Ergazomenoi page under /o/, also sets ExcludedApps, for WorkRelated
    /// and SlaWorkTimes.
    /// </summary>
    private List<MenuItem> MenuItems = new List<MenuItem>
    {
        new MenuItem
        {
            Title = "Δεντρο Οργανογρ.",
            Path = "/OrganogrammaTree",
            Icon = "fas fa-sitemap",
            RolesRequired = new List<AppRole>
            {
                AppRole.Crud, AppRole.Read, AppRole.OrganogrammaWrite
            },
            Order = 20
        },
         new MenuItem
        {
            Title = "Μονάδες",
            Path = "/Monades",
            Icon = "fas fa-cube",
            RolesRequired = new List<AppRole>
            {
                AppRole.Crud, AppRole.Read, AppRole.OrganogrammaWrite
            },
            Order = 21
        },
            new MenuItem
        {
            Title = "Θέσεις",
            Path = "/Theseis",
            Icon = "fas fa-th",
            RolesRequired = new List<AppRole>
            {
                AppRole.Crud, AppRole.Read, AppRole.OrganogrammaWrite
            },
            Order = 22
        },
         new MenuItem
        {
            Title = "Εργαζόμενοι",
            Path = "/o/Ergazomenoi",
            Icon = "fas fa-users",
            RolesRequired = new List<AppRole>
            {
                AppRole.Crud, AppRole.Read, AppRole.OrganogrammaWrite
            },
            ExcludedApps = new List<HrApp>{ HrApp.WorkRelated, HrApp.SlaWorkTimes },
            Order = 23
        }
    };

    public List<HelpItem> GetHelpItems() => HelpItems;

    /// <summary>
    /// Returns every item regardless of RolesRequired or ExcludedApps, because this method does no
    /// filtering.
    /// </summary>
    public List<MenuItem> GetMenuItems() => MenuItems;

    public List<MenuItem> GetProsopipoimeniPriroforisiMenuItems() => ProsopipoimeniPriroforisiMenuItems;
}
