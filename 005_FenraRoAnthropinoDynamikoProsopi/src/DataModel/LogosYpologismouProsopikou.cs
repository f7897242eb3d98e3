/*
 * Purpose of a staff calculation: other, salary steps, promotion list or seniority list; Allos is
 * 0 and so is the default.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum LogosYpologismouProsopikou
    {
        [Description("Άλλος")]
        Allos = 0,
        [Description("Υπολογισμός Κλιμακίων")]
        Klimakia = 1,
        [Description("Πίνακας Προακτέων")]
        Proakteoi = 2,
        [Description("Πίνακας Αρχαιότητας")]
        Arxaiotita = 3
    }
}
