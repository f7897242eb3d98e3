/*
 * Special filter for worked records; its only member, value 1, selects mismatch cases.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidikoFiltroDedoulevmenon
    {
        [Description("Περιπτώσεις Ασυμφωνιών")]
        PeriptoseisAsimfonion = 1,
    }
}
