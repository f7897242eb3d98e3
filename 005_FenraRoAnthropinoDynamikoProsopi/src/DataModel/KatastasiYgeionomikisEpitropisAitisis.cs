/*
 * Status of a request to a health committee: pending, approved or rejected, numbered 1 to 3 with
 * no member at 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum KatastasiYgeionomikisEpitropisAitisis
    {
        [Description("Εκκρεμής")]
        Ekkremis = 1,
        [Description("Εγκεκριμένη")]
        Egkekrimeni = 2,
        [Description("Απορριπτέα")]
        Aporriptea = 3
    }
}
