/*
 * Outcome of a request approval; waiting is 0, so an approval with nothing set reads as pending.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum KatastasiEgrisisAitisis
    {
        [Description("Σε Αναμονή")]
        SeAnamoni = 0,
        [Description("Έγκριση")]
        Egkrisi = 1,
        [Description("Απόρριψη")]
        Aporripsi = 2
    }
}
