namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// How the org chart filters let the user look up an employee when no org chart is chosen.
/// </summary>
public enum ErgazomenosSearchMode
{
    Inputs,
    ErgazomenosSearch,
    Autocomplete,
    Modal
}
