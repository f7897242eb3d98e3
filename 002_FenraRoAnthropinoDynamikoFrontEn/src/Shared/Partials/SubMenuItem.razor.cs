/*
 * Renders one node of a nested side menu and, for nodes with children, itself again for each
 * child. A node is skipped entirely when role rules hide it from the current user, and children
 * marked as excluded for the running app are left out. A node with children renders a clickable
 * header that toggles its open state, and a leaf renders a NavLink. Clicking a header closes the
 * open submenus around the clicked one while keeping its ancestors open, through a callback chain
 * from each child up to its parent.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Linq;
using FenraRo.AnthropinoDynamiko.Interfaces;
using static FenraRo.AnthropinoDynamiko.FrontEnd.Services.NotificationsSignalrService;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Partials
{
    public class SubMenuItem : ComponentBase
    {
        [Inject] BlazorAppOptions blazorAppOptions { get; set; }


        [Parameter] public MenuItem MenuItem { get; set; }
        /// <summary>
        /// Passed as the parent's level plus one, so top-level items get whatever value the caller
        /// supplies.
        /// </summary>
        [Parameter] public int Level { get; set; }
        /// <summary>
        /// Adds the "is-shown" class when the parent item is open.
        /// </summary>
        [Parameter] public bool IsParentOpen { get; set; }
        [Parameter] public EventCallback<MenuItem> OnMenuItemSelected { get; set; }

        [Inject] IAppStateService appStateSrv { get; set; }
        public AppUserDto User => appStateSrv.User;

        MenuItem mi => MenuItem;

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsVisible)
                return;

            builder.OpenElement(0, "li");
            // For an open item whose parent is also open this gives its CSS class followed by
            // "open" and "is-shown"; missing parts leave empty spaces.
            builder.AddAttribute(1, "class", mi.CssClass + " " + (mi.IsOpen ? "open" : "") + " " + (IsParentOpen ? "is-shown" : ""));
            if (mi.HasChildren)
            {
                builder.OpenElement(2, "a");
                builder.AddAttribute(3, "class", "");
                builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => onMenuItemClicked(mi)));
                builder.OpenElement(5, "i");
                builder.AddAttribute(6, "class", mi.Icon);
                builder.CloseElement();
                builder.AddMarkupContent(7, "\r\n                ");
                builder.OpenElement(8, "span");
                builder.AddAttribute(9, "class", "menu-title");
                builder.AddAttribute(10, "aria-hidden", "true");
                builder.AddContent(11, mi.Title);
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(12, "\r\n            ");
                builder.OpenElement(13, "ul");
                builder.AddAttribute(14, "class", "menu-content");
                builder.AddAttribute(15, "style");
                foreach (var subItem in mi.SubMenu)
                {
                    // Children excluded for the running app are not rendered at all, whatever the
                    // user's role.
                    if (subItem.ExcludedApps.Contains(blazorAppOptions.HrApp))
                        continue;

                    builder.OpenComponent<SubMenuItem>(16);
                    builder.AddAttribute(17, "MenuItem", subItem);
                    builder.AddAttribute(18, "Level", Level + 1);
                    builder.AddAttribute(19, "IsParentOpen", mi.IsOpen);
                    // Each child calls this parent's closeAllOpenSubmenus when it is clicked,
                    // which links the clicks up the tree.
                    builder.AddAttribute(20, "OnMenuItemSelected", EventCallback.Factory.Create<MenuItem>(this, closeAllOpenSubmenus));
                    builder.CloseComponent();
                }
                builder.CloseElement();
            }
            else
            {
                builder.OpenComponent<NavLink>(21);
                builder.AddAttribute(22, "class", "");
                builder.AddAttribute(23, "href", mi.Path);
                // NavLinkMatch.All marks the link active only when the whole current address
                // matches the path.
                builder.AddAttribute(24, "Match", NavLinkMatch.All);
                builder.AddAttribute(25, "ChildContent", (RenderFragment)(content =>
                {
                    content.OpenElement(26, "i");
                    content.AddAttribute(27, "class", mi.Icon);
                    content.CloseElement();
                    content.AddMarkupContent(28, "\r\n                ");
                    content.OpenElement(29, "span");
                    content.AddAttribute(30, "class", "menu-title");
                    content.AddContent(31, mi.Title);
                    content.CloseElement();
                }));
                builder.CloseComponent();
            }
            builder.CloseElement();
        }

        public bool IsVisible
        {
            get
            {
                // The item is hidden only when it needs roles and the user is null or has neither
                // a listed role nor an allowed placement role. With RolesRequired null or empty,
                // it is always shown.
                if (mi.RolesRequired != null && mi.RolesRequired.Count > 0 && (User is null || !mi.RolesRequired.Contains(User.Role)) && (User is null || !mi.AllowedTopothetisiRoles.Contains(User.TopothetisiRole)))
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Submenus are closed first, so toggling afterwards opens or closes only the clicked item.
        /// </summary>
        void onMenuItemClicked(MenuItem mi)
        {
            closeAllOpenSubmenus();
            if (mi.HasChildren)
            {
                mi.IsOpen = !mi.IsOpen;
            }
        }

        /// <summary>
        /// Siblings are closed by the parent's handler: the parent sets all its children to closed,
        /// including this one, and restores its own state. This item's children are then closed,
        /// and wasOpen restores this item. The parent's handler is synchronous and runs inside the
        /// unawaited InvokeAsync. For example, clicking B under open A closes B's siblings and
        /// children, while A and B keep their state.
        /// </summary>
        void closeAllOpenSubmenus()
        {
            bool wasOpen = mi.IsOpen;
            OnMenuItemSelected.InvokeAsync(mi);
            foreach (var menuitem in MenuItem.SubMenu)
            {
                menuitem.IsOpen = false;
            }
            mi.IsOpen = wasOpen;
        }
    }
}
