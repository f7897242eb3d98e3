/*
 * How a family member is related to the employee, numbered 1 to 3 with Greek display text, so 0 is
 * left unnamed.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosMelous
    {
        [Description("Τέκνο")]
        Tekno = 1,
        
        [Description("Σύζυγος")]
        Sizigos = 2,
        
        [Description("Άλλο")]
        Allo = 3
    }
}
