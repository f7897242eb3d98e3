/*
 * Kinds of working schedule: fixed, variable, and short or extraordinary schedule spans, numbered
 * 1 to 4 with Greek display text.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosOrariou
    {
        [Description("Σταθερό")]
        Stathero = 1,

        [Description("Μεταβαλλόμενο")]
        Metavallomeno = 2,
        [Description("Σύντομο Διάστημα Ωραρίου")]
        SuntomoDiastimaOrariou = 3,
        [Description("Έκτακτο Διάστημα Ωραρίου")]
        EktakoDiastimaOrariou = 4
    }
}
