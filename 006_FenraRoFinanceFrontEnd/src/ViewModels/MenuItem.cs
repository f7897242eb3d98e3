using System.Collections.Generic;

namespace FenraRo.Finance.FrontEnd.ViewModels;

/// <summary>
/// Menu node of the sidebar and of the action/print menus of the lists; it counts as having
/// children only when SubMenu is non-empty. ParentId names the SectionId of the parent node.
/// </summary>
public class MenuItem
{
    public MenuItem()
    {
    }

    public MenuItem(string title, int sectionId)
    {
        Title = title;
        SectionId = sectionId;
    }

    public int SectionId { get; set; }
    public int? ParentId { get; set; }
    public string Title { get; set; } = "";
    public string Path { get; set; } = "";
    public string Icon { get; set; } = "";
    public bool IsOpen { get; set; }
    public bool IsDisabled { get; set; }
    public List<MenuItem> SubMenu { get; set; } = new List<MenuItem>();
    public bool HasChildren => SubMenu.Count > 0;
}
