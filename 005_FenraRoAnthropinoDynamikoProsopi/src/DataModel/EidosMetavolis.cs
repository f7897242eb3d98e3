/*
 * Categories of a personnel change as bit flags, so that one change can carry several categories.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    [Flags]
    public enum EidosMetavolis
    {
        /// <summary>
        /// Zero is the empty set, and each other member is a distinct power of two; for example,
        /// Misthologiki | Gnoseis is 2 + 16 = 18.
        /// </summary>
        Nothing = 0,

        [Description("Υπηρεσιακή Μεταβολή")]
        Ypiresiaki = 1,

        [Description("Μισθολογική Μεταβολή")]
        Misthologiki = 2,

        [Description("Πληροφοριακή Μεταβολή")]
        Pliroforiaki = 4,

        [Description("Πρόσληψη-Διορισμός")]
        Diorismos = 8,

        [Description("Γνώσεις")]
        Gnoseis = 16,

        [Description("Υπηρεσιακή Συμπεριφορά")]
        Simperifora = 32
    }
}
