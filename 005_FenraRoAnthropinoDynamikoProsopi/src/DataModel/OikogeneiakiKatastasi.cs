/*
 * Marital status: single, married, divorced, widowed or civil partnership, numbered 1 to 5; each
 * Greek label gives both masculine and feminine forms.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum OikogeneiakiKatastasi
    {
        [Description("Άγαμος/η")]
        Agamos = 1,
        [Description("Έγγαμος/η")]
        Eggamos = 2,
        [Description("Διαζευγμένος/η")]
        Diazevgmenos = 3,
        [Description("Χήρος/α")]
        Chiros = 4,
        [Description("Σύμφωνο Συμβίωσης")]
        SymfonoSymviosis = 5
    }
}
