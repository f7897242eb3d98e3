/*
 * Employment relationships: permanent, indefinite term, fixed term, per project, independent
 * services, ERGANI investigators, and permanent employee.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum SchesiErgasias
    {
        [Description("Μόνιμος")]
        Monimos = 1,
        [Description("Αορίστου Χρόνου")]
        AoristouChronou = 2,
        [Description("Ορισμένου Χρόνου")]
        OrismenouChronou = 3,
        [Description("Έργου")]
        Ergou = 4,
        [Description("Ανεξαρτήτων Υπηρεσιών")]
        AnexartitonYpiresion = 5,
        [Description("Διερευνητές ΕΡΓΑΝΗ")]
        DierefnitesERGANI = 6,
        /// <summary>
        /// MonimosYpallilos (7) is separate from Monimos (1), so code that tests for permanent
        /// staff by one value misses the other.
        /// </summary>
        [Description("Μόνιμος Υπάλληλος")]
        MonimosYpallilos = 7
    }
}
