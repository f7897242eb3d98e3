/*
 * How a period is given: by from and to dates, by a number of days, or by a number of daily wages,
 * numbered 1 to 3.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ProelefsiDiastimatos
    {
        [Description("Από, Έως")]
        ApoEos = 1,

        [Description("Ημέρες")]
        Imeres = 2,

        [Description("Ημερομίσθια")]
        Imeromisthia = 3
    }
}
