using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.ViewModels;

/// <summary>
/// One unit of the org chart in the flat list that the tree view binds to (Id, ParentId, HasChildren).
/// </summary>
public class TreeItem
{
    public int Id { get; set; }
    public int? ParentId { get; set; }
    public string Titlos { get; set; }
    public bool HasChildren { get; set; }
    public bool Expanded { get; set; }
    public MonadaMeGoneaDto NodeData { get; set; }
}
