/*
 * Filter for employees who came in through integration or are leaving, values 1 and 2; no filter
 * is named 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ErgazomenosEntaksiApochorisiFilter
    {
        [Description("Είναι Από Ένταξη")]
        EinaiApoEntaksi = 1,
        [Description("Είναι σε Αποχώρηση")]
        EinaiSeApochorisi = 2
    }
}
