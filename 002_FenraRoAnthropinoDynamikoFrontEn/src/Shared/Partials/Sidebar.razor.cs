/*
 * Renders the application sidebar: a header with logo and app title, a list of top-level menu
 * items drawn as SubMenuItem at level 1, and a footer with the version and status icons. The menu
 * list starts as the service's items at initialization. It is rebuilt whenever the app state
 * service reports a user change or that front-end options are ready, and the rebuild may narrow
 * the list by role before filtering it by options. Selecting any item closes open submenus, and
 * Dispose removes both event handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Partials;


[Authorize]
public class Sidebar : ComponentBase, IDisposable
{
    [Inject]
    private FrontEndAppMenuService frontEndAppMenuService { get; set; }

    [Inject]
    private IAppStateService appStateSrv { get; set; }

    [Inject]
    ISidebarMenuManager sidebarMenuManager { get; set; }

    /// <summary>
    /// Until one of the two events fires, MenuItems is the service list with no role or option
    /// filtering, and _loggedInUser stays null.
    /// </summary>
    protected override void OnInitialized()
    {
        appStateSrv.OnAppUserChange += _BuildMenu;
        appStateSrv.OnFrontEndOptionsReady += _BuildMenu;
        MenuItems = frontEndAppMenuService.MenuItems;
    }

    /// <summary>
    /// Set only in _BuildMenu; the footer shows a warning circle while it is null.
    /// </summary>
    private AppUserDto _loggedInUser { get; set; }
    /// <summary>
    /// Starts again from the service list on each call, so filters from an earlier call never
    /// stack. It is subscribed to both events and completes synchronously.
    /// </summary>
    private Task _BuildMenu()
    {
        _loggedInUser = appStateSrv.User;
        MenuItems = frontEndAppMenuService.MenuItems;
        // The menu is cut down by role only in the leave operator app, and only when a user is
        // known.
        if (blazorAppOptions.HrApp == HrApp.LeaveOperatorApp && _loggedInUser != null)
        {
            // Users with EditLeaveRequests or EditLeaveRequests_Plus keep the full menu; any other
            // role gets the first-level items returned for that user.
            if (_loggedInUser.Role != AppRole.EditLeaveRequests && _loggedInUser.Role != AppRole.EditLeaveRequests_Plus)
            {
                MenuItems = frontEndAppMenuService.ExtractFirstLevelMenuItemsWithRole(_loggedInUser);
            }
        }

        // The options filter runs on whichever list the role step left, after that step.
        MenuItems = sidebarMenuManager.FilterVisibleMenuItemsByOptions(MenuItems, isCalledFromUpperLevelApp: false);
        // Needed because this runs from a service event, not from a Blazor lifecycle method or UI
        // event that would re-render on its own.
        StateHasChanged();
        return Task.CompletedTask;
    }

    [Inject]
    private NavigationManager _navigationManager { get; set; }

    [Inject]
    private BlazorAppOptions blazorAppOptions { get; set; }

    public List<MenuItem> MenuItems { get; set; }
    

    /// <summary>
    /// Resets IsOpen only on the entries in MenuItems; nested items below them are not touched
    /// here.
    /// </summary>
    private void closeAllOpenSubmenus()
    {
        foreach (var menuItem in MenuItems)
        {
            menuItem.IsOpen = false;
        }
        StateHasChanged();
    }

    public void Dispose()
    {
        appStateSrv.OnAppUserChange -= _BuildMenu;
        appStateSrv.OnFrontEndOptionsReady -= _BuildMenu;
    }

    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        __builder.OpenElement(0, "div");
        __builder.AddAttribute(1, "data-active-color", "white");
        __builder.AddAttribute(2, "data-background-color", "prosopiko-gradient");
        __builder.AddAttribute(3, "class", "app-sidebar");
        __builder.AddAttribute(4, "style", "background-image: linear-gradient(45deg,#141e30,#243b55)!important;");

        __builder.OpenElement(5, "div");
        __builder.AddAttribute(6, "class", "sidebar-header");
        __builder.OpenElement(7, "div");
        __builder.AddAttribute(8, "class", "logo clearfix");
        __builder.OpenElement(9, "a");
        __builder.AddAttribute(10, "href", "/");
        __builder.AddAttribute(11, "class", "logo-text float-left");
        __builder.AddMarkupContent(12, "<div class=\"logo-img\"><img src=\"/_content/FenraRo.AnthropinoDynamiko.FrontEnd/img/logo.png\" style=\"height: 30px\" alt=\"logo\"></div>\r\n                ");
        __builder.OpenElement(13, "span");
        __builder.AddAttribute(14, "class", "text align-middle");
        __builder.AddContent(15, blazorAppOptions.AppTitle);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(16, "\r\n             ");
        __builder.AddMarkupContent(17, "<button type=\"button\" class=\"navbar-toggle-button\"><i class=\"fas fa-times fa-2x\"></i></button>");
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(18, "\r\n    \r\n    \r\n    \r\n    ");

        __builder.OpenElement(19, "div");
        __builder.AddAttribute(20, "class", "sidebar-content ps-container ps-theme-default ");
        __builder.AddAttribute(21, "data-ps-id", "12faec92-5c6b-f502-b164-7e2f963e9b00");
        __builder.OpenElement(22, "div");
        __builder.AddAttribute(23, "class", "nav-container");
        __builder.AddAttribute(24, "style", "height: 100%;");
        __builder.OpenElement(25, "div");
        __builder.AddAttribute(26, "class", "menu-list d-flex flex-column justify-content-space-between");
        __builder.AddAttribute(27, "style", "height: 100%;");

        __builder.OpenElement(28, "ul");
        __builder.AddAttribute(29, "id", "main-menu-navigation");
        __builder.AddAttribute(30, "data-menu", "menu-navigation");
        __builder.AddAttribute(31, "data-scroll-to-active", "true");
        __builder.AddAttribute(32, "class", "navigation navigation-main");
        foreach (var menuItem in MenuItems)
        {
            // Items excluded for the current app are skipped at render time, on top of whatever
            // the options filter in _BuildMenu removed.
            if (menuItem.ExcludedApps.Contains(blazorAppOptions.HrApp))
            {
                continue;
            }

            __builder.OpenComponent<SubMenuItem>(33);
            __builder.AddAttribute(34, "MenuItem", menuItem);
            __builder.AddAttribute(35, "Level", 1);
            // Create<MenuItem> with a parameterless handler ignores the selected item, so
            // selecting any entry closes every top-level submenu and re-renders the sidebar.
            __builder.AddAttribute(36, "OnMenuItemSelected", EventCallback.Factory.Create<MenuItem>(this, closeAllOpenSubmenus));
            __builder.CloseComponent();
        }
        __builder.CloseElement();
        __builder.AddMarkupContent(37, "\r\n\t\t\t\t");

        __builder.OpenElement(38, "div");
        __builder.AddAttribute(39, "style", "color: white; text-align: center;");
        __builder.AddAttribute(40, "class", "mt-auto");
        // The version line appears only once the app state service holds an activation status.
        if (appStateSrv?.HrisAppActivationStatus != null)
        {
            __builder.OpenElement(41, "span");
            __builder.AddContent(42, "v ");
            __builder.AddContent(43, appStateSrv.HrisAppActivationStatus?.CurrentVersion);
            __builder.CloseElement();
        }
        // A red notch icon marks a null app state service, and the yellow circle below marks a
        // null _loggedInUser, either before the first rebuild or when the service had no user;
        // both can appear next to the version.
        if (appStateSrv == null)
        {
            __builder.AddMarkupContent(44, "<i class=\"fas fa-circle-notch text-danger\"></i>");
        }
        if (_loggedInUser == null)
        {
            __builder.AddMarkupContent(45, "<i class=\"far fa-circle text-warning\"></i>");
        }
        __builder.CloseElement();

        __builder.CloseElement();
        __builder.CloseElement();
        __builder.AddMarkupContent(46, "\r\n        ");
        __builder.AddMarkupContent(47, "<div class=\"ps-scrollbar-x-rail\" style=\"left: 0px; bottom: 3px;\"><div class=\"ps-scrollbar-x\" tabindex=\"0\" style=\"left: 0px; width: 0px;\"></div></div>\r\n        ");
        __builder.AddMarkupContent(48, "<div class=\"ps-scrollbar-y-rail\" style=\"top: 0px; right: 3px;\"><div class=\"ps-scrollbar-y\" tabindex=\"0\" style=\"top: 0px; height: 0px;\"></div></div>");
        __builder.CloseElement();

        __builder.AddMarkupContent(49, "\r\n    \r\n    <div class=\"sidebar-background\"></div>");
        __builder.CloseElement();
    }
}
