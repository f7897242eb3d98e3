/*
 * Provides a front end with a fixed set of help links and two menu-item lists through the
 * IFrontEndAppMenuDiscoveryService contract. Field initializers build all three lists once per
 * instance, and this class never changes them afterward. Each getter hands back the field itself
 * rather than a copy, so a caller that sorts, adds or removes items changes what later calls on
 * the same instance return. This class does no sorting or role filtering; it only supplies Order
 * and RolesRequired values for the consumer to act on.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services
{
    /// <summary>
    /// Has no constructor dependencies, so creating an instance does nothing beyond building the
    /// three lists below.
    /// </summary>
    public class MisthodosiaFrontEndAppMenuService : IFrontEndAppMenuDiscoveryService
    {
        /// <summary>
        /// Help entries each carry a title, an external Path and a Font Awesome book icon; they set
        /// no Order or roles, so they appear in whatever order the consumer keeps for this list.
        /// </summary>
        private List<HelpItem> HelpItems = new()
        {
            new HelpItem()
            {
                Title = "Εγχειρίδιο Χρήσης Οργανογράμματος",
                Path = "https://wiki.vendor.example/doku.php?id=enduser:manual-xrisis-kentrikou-organogrammatos",
                Icon = "fas fa-book"
            },
            new HelpItem()
            {
                Title = "Εκδόσεις HRIS",
                Path = "https://console.vendor.example/PublicProductsSimple/ProductVersions/1cc1d5e2-a19a-4249-efe7-08d94dd846ac",
                Icon = "fas fa-book"
            },
        };

        /// <summary>
        /// Two items with Order 5 and 10 and no RolesRequired, so this class does not restrict who
        /// sees them. Both values are below every Order in MenuItems, where the lowest is 20.
        /// </summary>
        private List<MenuItem> ProsopipoimeniPriroforisiMenuItems = new()
        {
            new MenuItem()
            {
                Title="Προφίλ",
                Path="/m/profile",
                Icon="fas fa-user",
                Order=5,
            },
            new MenuItem()
            {
                Title="Μισθοδοσίες",
                Path="/m/misthodosies-mou",
                Icon="fas fa-money-check",
                Order=10,
            }
        };

        /// <summary>
        /// Every entry here requires the same three roles: DeveloperOrganogrammaApp,
        /// MisthodosiaFullAccess and MisthodosiaReadAccess. Order values run 20, 30, 30, 30, 40,
        /// 50, 60, 70, 80. Because three entries share 30, their relative position depends on the
        /// consumer's sort; a stable sort keeps declaration order.
        /// </summary>
        private List<MenuItem> MenuItems = new()
        {
            new MenuItem()
            {
                // Each item builds its own RolesRequired list, so adding or removing a role on one
                // entry leaves the others unchanged.
                Title="Εργαζόμενοι",
                Path="/m/ergazomenoi",
                Icon="fas fa-users",
                Order=20,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Μισθοδοσίες",
                Path="/m/ypologismoi-misthodosias",
                Icon="fas fa-clipboard-list",
                Order=30,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Αναδρομικά",
                Path="/m/anadromika",
                Icon="fas fa-undo-alt",
                Order=30,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="ΕΑΠ - Πληρωμές",
                Path="/m/ArcheiaEap",
                Icon="fas fa-euro-sign",
                Order=30,
                CssClass="",
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Αρχεία ΑΠΔ",
                Path="/m/ArcheiaApd",
                Icon="fas fa-file-invoice",
                Order=40,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Βεβαιώσεις ΑΠΔ",
                Path="/m/VevaioseisApd",
                Icon="fas fa-file-invoice",
                Order=50,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Καταστάσεις ΦΜΥ",
                Path="/m/KatastaseisFmy",
                Icon="fas fa-file-invoice",
                Order=60,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Καταστάσεις ΔΑΥΚ",
                Path="/m/DaykErgazomenoi",
                 Icon="fas fa-file-invoice",
                Order=70,
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            },
            new MenuItem()
            {
                Title="Προβολές",
                Path="/m/provoles",
                Icon="fas fa-table",
                Order=80,
                CssClass="",
                RolesRequired = new List<AppRole>(){
                    AppRole.DeveloperOrganogrammaApp,
                    AppRole.MisthodosiaFullAccess,
                    AppRole.MisthodosiaReadAccess
                }
            }
        };

        /// <summary>
        /// Returns the shared field, so any edit a caller makes to the list is seen by every later
        /// caller on this instance.
        /// </summary>
        public List<HelpItem> GetHelpItems()
        {
            return this.HelpItems;
        }

        /// <summary>
        /// Returns the unfiltered main menu with its role requirements attached. A caller that
        /// removes items in place to filter by role would shrink the list for every later call on
        /// this instance.
        /// </summary>
        public List<MenuItem> GetMenuItems()
        {
            return this.MenuItems;
        }

        /// <summary>
        /// Returns the shared personal-area list; like the other getters, it does not copy.
        /// </summary>
        public List<MenuItem> GetProsopipoimeniPriroforisiMenuItems()
        {
            return this.ProsopipoimeniPriroforisiMenuItems;
        }
    }
}
