/*
 * Navigation menu node that nests child nodes in SubMenu, with sort order, open state, and role,
 * placement-role and excluded-app lists that all start empty.
 */
#region

using FenraRo.AnthropinoDynamiko.DataModel;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class MenuItem
{
    public string Title { get; set; } = "";
    public string Path { get; set; } = "";
    public string Icon { get; set; } = "";
    public List<MenuItem> SubMenu { get; set; } = new List<MenuItem>();
    public string CssClass { get; set; } = "";
    public bool IsExternalLink { get; set; } = false;
    public bool IsOpen { get; set; } = false;
    /// <summary>
    /// Read from SubMenu each time, so it follows entries added after construction.
    /// </summary>
    public bool HasChildren => SubMenu.Count > 0;

    public int Order { get; set; } = 0;

    // Requirements
    public List<AppRole> RolesRequired { get; set; } = new List<AppRole>();
    public List<TopothetisiRole> AllowedTopothetisiRoles { get; set; } = new List<TopothetisiRole>();
    public List<HrApp> ExcludedApps { get; set; } = new List<HrApp>();
    public bool HasExtraIcon { get; set; }
}
