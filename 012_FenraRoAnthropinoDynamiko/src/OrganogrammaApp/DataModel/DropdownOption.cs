namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

/// <summary>
/// A choice of the drop-downs of a mass action (old insured, heavy and unhealthy work).
/// </summary>
public enum DropdownOption
{
}
