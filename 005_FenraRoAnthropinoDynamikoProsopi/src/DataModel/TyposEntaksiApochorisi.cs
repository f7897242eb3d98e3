/*
 * Whether an entry records joining or leaving, values 1 and 2, with no member at 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TyposEntaksiApochorisi
    {
        [Description("Ένταξη")]
        Entaksi = 1,
        [Description("Αποχώρηση")]
        Apochorisi = 2
    }
}
