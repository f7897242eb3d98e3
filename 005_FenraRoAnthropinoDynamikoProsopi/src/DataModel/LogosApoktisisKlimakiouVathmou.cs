/*
 * Reasons a salary step or grade was acquired, as bit flags so that reasons can combine.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    [Flags]
    public enum LogosApoktisisKlimakiouVathmou
    {
        /// <summary>
        /// None (0) is shown as unknown.
        /// </summary>
        [Description("Άγνωστος")]
        None = 0,
        [Description("Φυσική Εξέλιξη")]
        FysikiEkseliksi = 1,
        [Description("Απόκτηση Τίτλου Σπουδών")]
        ApoktisiTitlouSpoudon = 2,
        [Description("Αναγνώριση Προυπηρεσίας")]
        AnagnorisiProipiresias = 4,
        [Description("Μετάταξη")]
        Metataksi = 8,
        /// <summary>
        /// 6 is ApoktisiTitlouSpoudon | AnagnorisiProipiresias and 12 is Metataksi |
        /// AnagnorisiProipiresias; because these combinations have names, ToString on 6 gives the
        /// combined name and not two names joined by a comma.
        /// </summary>
        [Description("Αναγνώριση Σπουδών & Προυπηρεσίας")]
        AnagnorisiSpoudonKaiProipiresias = 6,
        [Description("Μετάταξη & Αναγνώριση Προυπηρεσίας")]
        MetataksiKaiAnagnorisiProipiresias = 12
    }
}
