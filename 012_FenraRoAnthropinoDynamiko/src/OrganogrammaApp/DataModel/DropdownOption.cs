using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

/// <summary>
/// A choice of the drop-downs of a mass action (old insured, heavy and unhealthy work): both, yes or no.
/// </summary>
public enum DropdownOption
{
    [Description("Όλοι")]
    Oloi = 0,
    [Description("Ναι")]
    Nai = 1,
    [Description("Όχι")]
    Oxi = 2
}
