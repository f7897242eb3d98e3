/*
 * Kinds of prior service: positive, negative, and a third whose label reads diplomatic, kind day;
 * the values run from 1 to 3.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosProypiresias
    {
        [Description("Θετική")]
        Thetiki = 1,
        
        [Description("Αρνητική")]
        Arnitiki = 2,
        [Description("Διπλωματικός, Είδος Ημέρα")]
        DiplomatikosEidosImemra = 3
    }
}
