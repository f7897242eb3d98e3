namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// Marks what describes a person.
/// </summary>
public interface IProsopo
{
}
