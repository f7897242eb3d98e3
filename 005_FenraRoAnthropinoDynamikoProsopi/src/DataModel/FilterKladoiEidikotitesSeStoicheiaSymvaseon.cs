/*
 * Filters branches and specialties by whether they appear in contract details.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Values 1 and 2 test for presence and 3 and 4 for absence; odd values look only at active
    /// contract details, and even values look at all of them.
    /// </summary>
    public enum FilterKladoiEidikotitesSeStoicheiaSymvaseon
    {
        [Description("Υπάρχει στα Ενεργά Στοιχεία Σύμβασης")]
        YparxeiStaEnergaStoicheiaSymvasis = 1,
        [Description("Υπάρχει στα Στοιχεία Σύμβασης")]
        YparxeiStaStoicheiaSymvasis = 2,
        [Description("Δεν υπάρχει στα Ενεργά Στοιχεία Σύμβασης")]
        DenYparxeiStaEnergaStoicheiaSymvasis = 3,
        [Description("Δεν υπάρχει στα Στοιχεία Σύμβασης")]
        DenYparxeiStaStoicheiaSymvasis = 4
    }
}
