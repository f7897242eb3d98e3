/*
 * Lifecycle states of a request: new, pending, void, rejected, approved, executed and error.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum KatastasiAitisis
    {
        [Description("Νέα")]
        Nea = 0,
        [Description("Εκκρεμής")]
        Ekkremis = 1,
        [Description("Άκυρη")]
        Akiri = 2,
        [Description("Απορριπτέα")]
        Aporriptea = 3,
        [Description("Εγκεκριμένη")]
        Egkekrimeni = 4,
        /// <summary>
        /// No member has the value 5, so the valid values are 0 to 4, 6 and 7; a cast 5 prints as
        /// the number, not as a name.
        /// </summary>
        [Description("Εκτελεσμένη")]
        Ektelesmeni = 6,
        [Description("Λάθος")]
        Lathos = 7
    }
}
