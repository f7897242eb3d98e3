/*
 * Selects the first, second or both half-month periods: AKaiB15 is 1, A15 is 2 and B15 is 3.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EapAbDekapenthimero
    {
        [Description("Α κ Β δεκαπενθήμερο")]
        AKaiB15 = 1,

        [Description("Α δεκαπενθήμερο")]
        A15,

        [Description("Β δεκαπενθήμερο")]
        B15,
    };
}
