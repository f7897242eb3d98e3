/*
 * Kind of day on the calendar: holiday, half holiday or working day, numbered 1 to 3.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TyposArgias
    {
        [Description("Αργία")]
        Argia = 1,
        [Description("Ημιαργία")]
        Imiargia = 2,
        [Description("Εργάσιμη")]
        Ergasimi = 3
    }
}
