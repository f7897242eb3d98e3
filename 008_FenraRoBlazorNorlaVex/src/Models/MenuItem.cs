using FenraRo.Blazor.NorlaVex.Models.Enums;
using System;
using System.Collections.Generic;

namespace FenraRo.Blazor.NorlaVex.Models;

/// <summary>
/// Εντός του εγγράφου App.razor, καθορίζουμε την κατάταξη των menu items μαζί με τα αντίστοιχα δικαιώματα.
/// </summary>
public class MenuItem
{
    /// <summary>
    /// Required for display. Only the null warning is suppressed, so nothing enforces a value.
    /// </summary>
    public String Title { get; set; } = null!;
    /// <summary>
    /// The path in your nav 
    /// </summary>
    public String? Path { get; set; }
    /// <summary>
    /// The css icon for your menu item.
    /// </summary>
    public String? Icon { get; set; } = null!;
    /// <summary>
    /// Provide, if needed, a css class for your menu item
    /// </summary>
    public String? CssClass { get; set; }

    /// <summary>
    /// Your required roles for the menu item.<br />
    /// NOTE: This uses the ClaimsPrincipal.IsInRole method to evaluate the role claims.<br />
    /// AND PLEASE NOTE: For the feature to work, you'll need to add role claims to your user when
    /// authenticating.
    /// </summary>
    public List<AppRoles> RolesRequired { get; set; } = new();
    /// <summary>
    /// Children are nested recursively. An empty list means a leaf item.
    /// </summary>
    public List<MenuItem> SubMenu { get; set; } = new();
    /// <summary>
    /// Derived from SubMenu, so adding child items is enough to make the item a parent.
    /// </summary>
    public bool HasChildren => SubMenu.Count > 0;

    /// <summary>
    /// Flag to start the app in an opened state
    /// </summary>
    public Boolean IsOpen { get; set; }

    /// <summary>
    /// Flag to navigate away from the app when clicking the link.<br />
    /// default: false
    /// </summary>
    public Boolean IsExternalLink { get; set; }
}
