using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

/// <summary>
/// Two worked-period records count as the same entry when both the start-of-work date and the
/// employee match; no other field is compared.
/// </summary>
public static class DedoulevmenaExtensions
{
    /// <summary>
    /// Επιστρέφει αν είναι ίσα μεταξύ τους στοιχεία
    /// </summary>
    public static bool IsEqual(this IDedoulevmeno dedoulevmeno, IDedoulevmeno other)
            => dedoulevmeno.ImerominiaEnarxisErgasias == other.ImerominiaEnarxisErgasias &&
               dedoulevmeno.ErgazomenosId == other.ErgazomenosId;
}
