/*
 * Calculation regimes, one before the unified scheme and two under it, numbered 1 to 3; the
 * description of Eniaiou4354 names the span 4354-4369.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosYpologismou
    {
        [Description("Προ Ενιαίου")]
        ProEniaiou = 1,

        [Description("Ενιαίου 4024")]
        Eniaiou4024 = 2,

        [Description("Ενιαίου 4354-4369")]
        Eniaiou4354 = 3
    }
}
