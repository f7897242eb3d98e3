/*
 * Kinds of leave limit and named kinds of leave share one enum, each labelled in Greek; the labels
 * run from no limit and limits per request, year, grant, employee and month to regular, parental
 * school, child illness, sick, functional and other leave.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Values 1 to 5 and 8 are limit kinds; 6, 7 and 9 to 15 are named leave kinds, so a new
    /// limit kind need not take the next number.
    /// </summary>
    public enum TyposAdeias
    {
        [Description("Χωρίς Όριο")]
        ChorisOrio = 1,
        [Description("Όριο ανά Αίτηση")]
        OrioAnaAitisi = 2,
        [Description("Όριο ανά Έτος")]
        OrioAnaEtos = 3,
        [Description("Όριο από Χορήγηση")]
        OrioApoChorigisi = 4,
        [Description("Όριο ανά Εργαζόμενο")]
        OrioAnaErgazomeno = 5,
        [Description("Κανονική")]
        Kanoniki = 6,
        [Description("Παρακολούθησης Σχολικής Επίδοσης Τέκνων (Γονική)")]
        ScholikiGoniki = 7,
        /// <summary>
        /// OrioAnaMina sits at 8, among the named kinds, so test for a limit kind by listing its
        /// values rather than by a numeric range.
        /// </summary>
        [Description("Όριο ανά Μήνα")]
        OrioAnaMina = 8,
        [Description("Ασθένειας Τέκνου")]
        AstheneiaTeknou = 9,
        [Description("Βραχυχρόνια Αναρρωτική με Υπεύθυνη Δήλωση")]
        VraxyxroniaAnarrotikiMeYpefthiniDilosi = 10,
        [Description("Βραχυχρόνια Αναρρωτική με Γνωμάτευση")]
        VraxyxroniaAnarrotikiMeGnomatefsi = 11,
        [Description("Λειτουργική")]
        Leitourgiki = 12,
        [Description("Επιμέτρηση")]
        Epimetrisi = 13,
        [Description("Εσωτερική")]
        Esoteriki = 14,
        [Description("Άνευ Διακοπών")]
        AnefDiakopon = 15,
        /// <summary>
        /// 16 is labelled as a single-parent limit and lies outside the ranges the summary gives.
        /// </summary>
        [Description("Όριο Μονογονεϊκής")]
        OrioiMonogoneikis = 16,
        /// <summary>
        /// Anarroti has no Description attribute, so code that reads that attribute gets nothing
        /// for it.
        /// </summary>
        Anarroti = 17
    }
}
