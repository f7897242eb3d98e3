namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// Marks what carries contact details (address, phones, e-mail).
/// </summary>
public interface IStoicheiaEpikoinonias
{
}
