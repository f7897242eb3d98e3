/*
 * Renders the finance front end's navigation sidebar and tracks the active menu section and the
 * selected fiscal year (Etos). On initialization the current URL is matched against the static
 * MenuClass.FinanceMenu tree to set the active section and its chain of ancestors. After the first
 * render, JavaScript helpers run and the year list is loaded from the data service, or over HTTP
 * when that is empty. One year is then chosen from the query string, session storage, local
 * storage or the current calendar year, and sent to the server. The render tree shows the year
 * button to authorized users, the menu items, and a modal selector that reports a saved year back
 * through onEtosSavedEmmited.
 */
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.WebUtilities;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System.Linq;
using System.Web;

namespace FenraRo.Finance.FrontEnd.Shared.Layouts
{
    public class Sidebar : ComponentBase, IDisposable
    {
        [Inject] public IJSRuntime _jSRuntime { get; set; }
        [Inject] public ILogger<App> logger { get; set; }
        [Inject] public CrudHttpClient CrudHttpClient { get; set; }
        [Inject] public EtosXrisisDataService EtosXrisisDataSrv { get; set; }
        [Inject] public EtosXrisisHttpService EtosXrisisHttpSrv { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }
        [Inject] public IToaster toaster { get; set; }

        /// <summary>
        /// Created only after the first render and released in Dispose; nothing else in this class
        /// passes it on.
        /// </summary>
        private DotNetObjectReference<Sidebar> ComponentReference;

        /// <summary>
        /// Passed to every top-level MenuItemComponent. It is set by URL matching, by a click, or
        /// reset to 0 after a year change.
        /// </summary>
        private int ActiveSectionId { get; set; }

        /// <summary>
        /// Section ids from the top-level item down to the active one, in the order GetMenuPath
        /// builds them; empty when nothing matched.
        /// </summary>
        private List<int> ParentSectionIds { get; set; } = new List<int>();

        /// <summary>
        /// Null until findSelectedEtos runs after the first render, so the selector window receives
        /// null before then.
        /// </summary>
        private List<FinanceEtosDto> etiXrisis { get; set; }

        private FinanceEtosDto selectedEtos { get; set; }

        /// <summary>
        /// Drives the modal's Visible parameter. The year button sets it to true; the Close action
        /// or a save sets it back to false.
        /// </summary>
        private bool isSelectingEtos { get; set; }


        protected override async Task OnInitializedAsync()
        {
            // Path we are currently in
            var currentPath = NavigationManager.ToBaseRelativePath(NavigationManager.Uri);
            // Strips one leading slash so the path compares directly with menu paths, which
            // FindMatchingMenuItem strips the same way.
            currentPath = currentPath.StartsWith("/") ? currentPath.Substring(1) : currentPath;
            // Attempt to find a menu item matching this path
            var matchingItem = FindMatchingMenuItem(currentPath, MenuClass.FinanceMenu);
            if (matchingItem != null)
            {
                ActiveSectionId = matchingItem.SectionId;
                ParentSectionIds = GetMenuPath(matchingItem.SectionId);
            }
            else
            {
                // With no match, the first top-level item becomes active, or 1 if the menu is
                // empty, and no ancestors are highlighted.
                ActiveSectionId = MenuClass.FinanceMenu.FirstOrDefault()?.SectionId ?? 1;
                ParentSectionIds = new List<int>();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // JS interop and the storage reads inside findSelectedEtos run here, after the
                // first render, rather than in OnInitializedAsync.
                await _jSRuntime.InvokeVoidAsync("onSideBarLoading");
                await _jSRuntime.InvokeVoidAsync("generateUniqueId");
                await findSelectedEtos();
                // Fields changed inside OnAfterRenderAsync do not trigger a rerender on their own.
                // Without this call the year button would stay hidden until the next event.
                StateHasChanged();

                ComponentReference = DotNetObjectReference.Create(this);
            }
        }

        private async Task findSelectedEtos()
        {
            var storedEtiXrisis = EtosXrisisDataSrv.Get();
            // A non-empty cached list is used as is; otherwise the list comes from GetAll's Model.
            // The list kept locally is whatever Set returns.
            var etiXrisisFromSession = storedEtiXrisis != null && storedEtiXrisis.Any() ? EtosXrisisDataSrv.Get() : (await EtosXrisisHttpSrv.GetAll()).Model;
            var result = EtosXrisisDataSrv.Set(etiXrisisFromSession);
            etiXrisis = result.ToList();
            // Reads etiXrisis, so it must run after the assignment above.
            int etosId = await FindEtosIdByHierarchy();
            // selectedEtos is null when the chosen id is not in the list, and the server is then
            // not told a year.
            selectedEtos = etiXrisis.FirstOrDefault(x => x.Id == etosId);

            if (selectedEtos != null)
            {
                await CrudHttpClient.SetFiscalYear(selectedEtos.Id);
            }
        }

        private async Task<int> FindEtosIdByHierarchy()
        {
            // Falls back to -100 if no entry matches the current calendar year; a non-numeric Etos
            // never matches.
            int etosId = etiXrisis.FirstOrDefault(x => int.TryParse(x.Etos, out var year) && year == DateTime.Today.Year)?.Id ?? -100;

            // The -100 passed as default and the > -100 checks below mean a stored value of -100
            // or lower, or null, counts as not stored.
            int? sessionEtosXrisisId = await _jSRuntime.InvokeAsync<int?>("getFromSessionStorage", "selectedEtosXrisisId", -100);
            int? localEtosXrisisId = await _jSRuntime.InvokeAsync<int?>("getFromLocalStorage", "selectedEtosXrisisId", -100);
            int? querystringEtosId = FindEtosIdFromQueryString();

            // If session has it, and it's not in the querystring, don't change the selected year.
            if (sessionEtosXrisisId is 1000 && !querystringEtosId.HasValue)
            {
                return etosId;
            }

            // Session storage wins over local storage. Trace: session 7, local 5, no query gives
            // 7; session absent, local 5 gives 5; neither gives the calendar-year id or -100.
            if (sessionEtosXrisisId > -100)
            {
                etosId = (int)sessionEtosXrisisId;
            }
            else if (localEtosXrisisId > -100)
            {
                etosId = (int)localEtosXrisisId;
            }

            // The query string overrides both stores. Trace: session 7 with ?EtosId=9 gives 9.
            if (querystringEtosId.HasValue)
            {
                etosId = (int)querystringEtosId;
            }

            return etosId;
        }

        private int? FindEtosIdFromQueryString()
        {
            // Parses the full URI each call; the Query part includes the leading "?", which
            // ParseQueryString accepts.
            var queryString = new Uri(NavigationManager.Uri).Query;
            if (!string.IsNullOrEmpty(queryString))
            {
                var queryDictionary = System.Web.HttpUtility.ParseQueryString(queryString);
                // A non-numeric EtosId, such as "all", is treated as absent, as in isEtosIdSet.
                if (queryDictionary.AllKeys.Contains("EtosId") && int.TryParse(queryDictionary["EtosId"], out int id))
                {
                    // ?EtosId=1000 yields null here, as if the key were absent, while isEtosIdSet
                    // still returns true for it.
                    if (id != 1000)
                    {
                        return id;
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Decides whether the year button looks locked: true for any integer EtosId, including
        /// 1000.
        /// </summary>
        private bool isEtosIdSet()
        {
            var queryString = new Uri(NavigationManager.Uri).Query;
            if (!string.IsNullOrEmpty(queryString))
            {
                var queryDictionary = System.Web.HttpUtility.ParseQueryString(queryString);
                if (queryDictionary.AllKeys.Contains("EtosId") && int.TryParse(queryDictionary["EtosId"], out _))
                {
                    return true;
                }
            }

            return false;
        }

        private async Task onEtosSavedEmmited(FinanceEtosDto etos)
        {
            // When the query string pins a year, the saved choice is not applied. The modal
            // closes, and a toast appears only if the chosen id differs from the pinned one.
            var querystringEtosId = FindEtosIdFromQueryString();

            if (querystringEtosId.HasValue)
            {
                var prevEtos = etiXrisis.FirstOrDefault(x => x.Id == querystringEtosId);

                if (etos.Id != querystringEtosId)
                {
                    toaster.Info($"Το έτος χρήσης δεν έχει αλλάξει γιατί βρίσκεστε σε κλειδωμένη καρτέλα. Το έτος παραμένει {prevEtos.Etos}");
                }

                isSelectingEtos = false;
                return;
            }

            // Applies the new year, tells the server, clears menu highlighting and navigates to
            // the root.
            selectedEtos = etos;
            await CrudHttpClient.SetFiscalYear(etos.Id);

            toaster.Info($"Το έτος χρήσης έχει αλλάξει σε {etos.Etos}");
            isSelectingEtos = false;
            ActiveSectionId = 0;
            ParentSectionIds = new List<int>();
            NavigationManager.NavigateTo("/");
        }

        private async Task onMenuItemClicked(MenuItem mi)
        {
            if (mi.HasChildren)
            {
                // Parents toggle open or closed, but a parent still becomes the active section
                // like a leaf does.
                mi.IsOpen = !mi.IsOpen;
            }

            ActiveSectionId = mi.SectionId;
            ParentSectionIds = GetMenuPath(mi.SectionId);
            // Reruns the whole year lookup on every click, so SetFiscalYear may be sent again each
            // time.
            await findSelectedEtos();
        }

        // This method searches for a menu item in the hierarchy using its SectionId
        private MenuItem FindMenuItem(int sectionId, List<MenuItem> menuItems)
        {
            // Depth-first in list order; if two items share a SectionId, the first one reached is
            // returned.
            foreach (var menuItem in menuItems)
            {
                if (menuItem.SectionId == sectionId)
                {
                    return menuItem;
                }

                if (menuItem.HasChildren)
                {
                    var child = FindMenuItem(sectionId, menuItem.SubMenu);
                    if (child != null)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        // Returns the SectionIds from the top level down to the provided SectionId
        public List<int> GetMenuPath(int sectionId)
        {
            // Each step searches the whole tree from the top, and Insert(0) makes the list
            // root-first. Trace: item 12 with ParentId 3, and item 3 with no parent, gives [3,
            // 12]. An unknown id gives an empty list, and a ParentId that matches no item ends the
            // walk there.
            List<int> path = new List<int>();
            var currentItem = FindMenuItem(sectionId, MenuClass.FinanceMenu);

            while (currentItem != null)
            {
                path.Insert(0, currentItem.SectionId);
                if (currentItem.ParentId.HasValue)
                {
                    currentItem = FindMenuItem(currentItem.ParentId.Value, MenuClass.FinanceMenu);
                }
                else
                {
                    currentItem = null;
                }
            }

            return path;
        }

        private MenuItem FindMatchingMenuItem(string currentPath, List<MenuItem> menuItems)
        {
            foreach (var menuItem in menuItems)
            {
                // Writes the stripped path back onto the shared static menu item, so later calls
                // see the stored value without the slash.
                menuItem.Path = menuItem.Path.StartsWith("/") ? menuItem.Path.Substring(1) : menuItem.Path;
                // The path matches when it equals the item path or continues it with a new segment
                if (currentPath.StartsWith(menuItem.Path))
                {
                    // Requires a whole-segment match. Trace: "reports/monthly" matches item
                    // "reports" because the next character is '/', but "reportsx" does not. An
                    // item is tested before its submenu, so a parent whose path is a segment
                    // prefix wins over its children.
                    if (currentPath.Length == menuItem.Path.Length || currentPath[menuItem.Path.Length] == '/')
                    {
                        return menuItem;
                    }
                }

                if (menuItem.SubMenu != null)
                {
                    var child = FindMatchingMenuItem(currentPath, menuItem.SubMenu);
                    if (child != null)
                    {
                        return child;
                    }
                }
            }

            return null;
        }

        public void Dispose()
        {
            // ComponentReference is null if the component was disposed before its first render.
            GC.SuppressFinalize(this);
            ComponentReference?.Dispose();
        }

        /// <summary>
        /// Sequence numbers are fixed literals so the diffing stays stable. Numbers 6 to 15 are
        /// used inside RenderSelectedEtosButton, which is why the outer sequence jumps from 5 to
        /// 16.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "aside");
            builder.AddAttribute(1, "id", "layout-menu");
            builder.AddAttribute(2, "class", "layout-menu menu-vertical menu bg-menu-theme");
            builder.AddMarkupContent(3,
                "<div class=\"app-brand demo\"><a href=\"/\" class=\"app-brand-link\"><span class=\"app-brand-logo demo\"><img src=\"img/logo.png\" style=\"height: 22px\" alt=\"logo\"></span>\r\n" +
                "            <span class=\"app-brand-text demo menu-text fw-bold\">Οικονομική</span></a>\r\n\r\n" +
                "        <a href=\"javascript:void(0);\" class=\"layout-menu-toggle menu-link text-large ms-auto\"><i class=\"ti menu-toggle-icon d-none d-xl-block ti-sm align-middle\"></i>\r\n" +
                "            <i class=\"ti ti-x d-block d-xl-none ti-sm align-middle\"></i></a></div>\r\n    ");

            builder.OpenComponent<AuthorizeView>(4);
            // The authentication context is ignored; AuthorizeView only gates whether the year
            // button appears.
            builder.AddAttribute(5, "Authorized", (RenderFragment<AuthenticationState>)(context => RenderSelectedEtosButton));
            builder.CloseComponent();

            builder.AddMarkupContent(16, "\r\n    <div class=\"menu-inner-shadow\"></div>\r\n\r\n    ");
            builder.OpenElement(17, "ul");
            builder.AddAttribute(18, "class", "menu-inner py-1");
            // Each top-level item receives the same ActiveSectionId and the same ParentSectionIds
            // list instance.
            foreach (var menuItem in MenuClass.FinanceMenu)
            {
                builder.OpenComponent<MenuItemComponent>(19);
                builder.AddComponentParameter(20, "MenuItem", menuItem);
                builder.AddComponentParameter(21, "ActiveSectionId", ActiveSectionId);
                builder.AddComponentParameter(22, "ParentSectionIds", ParentSectionIds);
                // Creating the callback with this as receiver makes the Sidebar rerender after
                // onMenuItemClicked finishes.
                builder.AddComponentParameter(23, "OnMenuItemClicked", EventCallback.Factory.Create<MenuItem>(this, onMenuItemClicked));
                builder.CloseComponent();
            }
            builder.AddMarkupContent(24,
                "<li class=\"menu-item\"><a href=\"https://help.example/PublicProductsSimple/ProductVersions/12869FA4-3DA0-4FC3-B7A2-F276DD80883D\" class=\"menu-link\" target=\"_blank\"><i class=\"menu-icon fa fa-question\"></i>\r\n" +
                "                <div data-i18n=\"Βοήθεια\">Βοήθεια</div></a></li>");
            builder.CloseElement();
            builder.CloseElement();

            builder.AddMarkupContent(25, "\r\n\r\n");

            // The modal is always in the tree and is shown or hidden through isSelectingEtos. Its
            // content gets the current list and selection on each render.
            builder.OpenComponent<Telerik.Blazor.Components.TelerikWindow>(26);
            builder.AddComponentParameter(27, "Modal", true);
            builder.AddComponentParameter(28, "Visible", isSelectingEtos);
            builder.AddComponentParameter(29, "Width", "60vw");
            builder.AddComponentParameter(30, "Draggable", false);
            builder.AddAttribute(31, "WindowTitle", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(32, "<strong>Αλλαγή Έτους Χρήσης</strong>");
            }));
            builder.AddAttribute(33, "WindowContent", (RenderFragment)(contentBuilder =>
            {
                contentBuilder.OpenComponent<Controls.EtosXrisiSelect>(34);
                contentBuilder.AddComponentParameter(35, "EtiXrisis", etiXrisis);
                contentBuilder.AddComponentParameter(36, "SelectedEtosXrisis", selectedEtos);
                contentBuilder.AddComponentParameter(37, "OnEtosSaved", EventCallback.Factory.Create<FinanceEtosDto>(this, onEtosSavedEmmited));
                contentBuilder.CloseComponent();
            }));
            builder.AddAttribute(38, "WindowActions", (RenderFragment)(actionsBuilder =>
            {
                actionsBuilder.OpenComponent<Telerik.Blazor.Components.WindowAction>(39);
                actionsBuilder.AddComponentParameter(40, "Name", "Close");
                // Closing only hides the window and leaves the year unchanged.
                actionsBuilder.AddComponentParameter(41, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { isSelectingEtos = false; }));
                actionsBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        private void RenderSelectedEtosButton(RenderTreeBuilder builder)
        {
            bool isLocked = isEtosIdSet();
            // Renders nothing until a year with non-empty Etos text is selected, as happens before
            // the first-render lookup finishes or when the chosen id matches no entry.
            if (string.IsNullOrEmpty(selectedEtos?.Etos))
            {
                return;
            }

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "align-middle d-flex justify-content-center mb-2");
            builder.OpenElement(8, "button");
            builder.AddAttribute(9, "type", "button");
            // A locked page gets warning styling and a lock icon. Clicking still opens the
            // selector, but onEtosSavedEmmited refuses the change.
            builder.AddAttribute(10, "class", "btn rounded-pill btn-sm " + (isLocked ? "btn-warning" : "btn-secondary") + "  waves-effect waves-light");
            builder.AddAttribute(11, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { isSelectingEtos = true; }));
            builder.OpenElement(12, "span");
            builder.AddAttribute(13, "style", isLocked ? "color: black;" : "");
            if (isLocked)
            {
                builder.AddMarkupContent(14, "<span class=\"fa fa-lock me-1 text-white\"></span>");
            }
            builder.AddContent(15, selectedEtos.Etos);
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}
