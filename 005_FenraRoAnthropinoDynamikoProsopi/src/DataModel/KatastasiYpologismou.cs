/*
 * Fourteen states with values 1 to 14, running from new through in calculation, completed, error
 * and locked to finalised, cancelled and read-only.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Καταστάσεις Υπολογισμού Εργατικού Δυναμικού
    /// </summary>
    public enum KatastasiYpologismou
    {
        [Description("Νέος")]
        Neos = 1,
        [Description("Σε Υπολογισμό")]
        SeYpologismo = 2,
        [Description("Ολοκληρώθηκε")]
        Oloklirothike = 3,
        [Description("Σφάλμα")]
        Sfalma = 4,
        [Description("Κλειδωμένος")]
        Kleidomenos = 5,
        [Description("Δεν Υπολογίστηκε")]
        DenYpologistike = 6,
        [Description("Αρχικός Υπολογισμός Ισχύει")]
        ArxikosYpologismosIschiei = 7,
        /// <summary>
        /// YpologismosOloklirothike (8) and Oloklirothike (3) both mean completion, and Completed
        /// (12) carries exactly the same text as Oloklirothike.
        /// </summary>
        [Description("Υπολογισμός Ολοκληρώθηκε")]
        YpologismosOloklirothike = 8,
        [Description("Οριστικοποιημένο")]
        Oristikopoiimeno = 9,
        /// <summary>
        /// Values 10 to 14 have English names but Greek labels; code that matches on a label cannot
        /// tell 3 from 12, so compare by value.
        /// </summary>
        [Description("Δημιουργήθηκε")]
        Created = 10,
        [Description("Σε Εξέλιξη")]
        InProgress = 11,
        [Description("Ολοκληρώθηκε")]
        Completed = 12,
        [Description("Ακυρώθηκε")]
        Cancelled = 13,
        [Description("Μόνο για Ανάγνωση")]
        ReadOnly = 14
    }
}
