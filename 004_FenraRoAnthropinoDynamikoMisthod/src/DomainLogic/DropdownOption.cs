using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// A yes/no selection that may also be left open to both.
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
}
