using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Values start at 1 and are explicit, so 0 matches no employer kind.
    /// </summary>
    public enum EidosErgodoti
    {
        [Description("Οργανισμός Τοπικής Αυτοδιοίκησης")]
        Dimos = 1,
        [Description("Περιφέρεια")]
        Perifereia = 2,
        [Description("Νομικό Πρόσωπο Δημοσίου Δικαίου")]
        Nomikou = 3,
        [Description("Δημόσια Υπηρεσία")]
        DimosiaIpiresia = 4,
        [Description("Ανώνυμη Εταιρεία")]
        Aoe = 5,
        [Description("Επιχείρηση")]
        OnomikoNomikou = 6
    }
}
