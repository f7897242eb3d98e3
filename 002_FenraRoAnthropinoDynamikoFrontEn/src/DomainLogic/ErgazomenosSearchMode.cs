namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;

/// <summary>
/// How an employee is looked up when no org chart is selected.
/// </summary>
public enum ErgazomenosSearchMode
{
    Inputs,
    ErgazomenosSearch,
    Autocomplete,
    Modal,
}
