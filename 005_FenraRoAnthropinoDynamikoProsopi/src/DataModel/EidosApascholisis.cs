/*
 * Employment types, from Pliris as 1 through EpiXronou as 4, each with a Greek display text.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosApascholisis
    {
        [Description("Πλήρης")]
        Pliris = 1,

        [Description("Μερικής")]
        Merikis,

        [Description("Εκ Περιτροπής")]
        EkPeritropis,
        [Description("Επί Χρόνου")]
        EpiXronou

    }
}
