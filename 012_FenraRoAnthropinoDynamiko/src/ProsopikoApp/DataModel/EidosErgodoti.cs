/*
 * Kinds of Ergodotis, numbered 1 to 6 with Greek labels in Description attributes; there is no
 * zero member, so a default value names none of them.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosErgodoti
    {
        [Description("Οργανισμός Τοπικής Αυτοδιοίκησης")]
        OrganismosTopikisAftodiioikisis = 1,
        [Description("Περιφέρεια")]
        Perifereia = 2,
        [Description("Νομικό Πρόσωπο Δημοσίου Δικαίου")]
        NomikoProsopoDimosiou = 3,
        [Description("Δημόσια Υπηρεσία")]
        DimosiaIpiresia = 4,
        [Description("Ανώνυμη Εταιρεία")]
        AnonimiEtairia = 5,
        [Description("Επιχείρηση")]
        Epicheirisi = 6
    }
}
