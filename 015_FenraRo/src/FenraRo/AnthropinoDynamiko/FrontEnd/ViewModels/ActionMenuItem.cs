/*
 * Models for action menu entries. The non-generic class nests entries of its own type, gets a
 * fresh UniqueId per instance and opens in the same tab by default; the generic class takes its
 * sub-entry type as a parameter, has no id and defaults PostInNewTab to true.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class ActionMenuItem
{
    public Guid UniqueId { get; set; } = Guid.NewGuid();
    public bool IsVisible { get; set; } = true;
    public bool PostInNewTab { get; set; }
    public string Section { get; set; }
    public string IconClass { get; set; } = "fas fa-bolt";
    public Action<object>? OnItemClicked { get; set; }
    public List<ActionMenuItem>? SubSectionList { get; set; }
    public string? ExtraInfo { get; set; }

    public string? Page { get; set; }
}

public class ActionMenuItem<TSubMenu>
{
    public bool IsVisible { get; set; } = true;
    public bool PostInNewTab { get; set; } = true;
    public string Section { get; set; }
    public string IconClass { get; set; } = "fas fa-bolt";
    public Action<object>? OnItemClicked { get; set; }
    public List<TSubMenu>? SubSectionList { get; set; }
    public string? ExtraInfo { get; set; }
    public string? Page { get; set; }
}
