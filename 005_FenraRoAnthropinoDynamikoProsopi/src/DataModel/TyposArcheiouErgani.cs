/*
 * Kinds of ERGANI file and action: the E3, E4, E7 and E11 forms, employee imports from several
 * sources, a new staff-table kind, actions labelled extension, return, expiry, filing and
 * recognition act, and three employer reports.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TyposArcheiouErgani
    {
        /// <summary>
        /// Form members take the form number as their value, so (int)E4 is 4 and (int)E11 is 11.
        /// </summary>
        [Description("E3: Αναγγελία Πρόσληψης")]
        E3 = 3,
        [Description("E4: Πίνακας Προσωπικού")]
        E4 = 4,
        [Description("E7: Αναγγελία λύσης σύμβασης")]
        E7 = 7,
        [Description("E11: Γνωστοποίηση Στοιχείων Ετήσιας Κανονικής Άδειας")]
        E11 = 11,
        /// <summary>
        /// Import kinds run from 12 to 15, straight after the last form value, 11.
        /// </summary>
        [Description("Εισαγωγή Εργαζομένων Κεντρικού Μητρώου")]
        AntlisiErgazomenonApoErganiMitroo = 12,
        [Description("Εισαγωγή Εργαζομένων Κοινοφελούς")]
        AntlisiErgazomenonApoErganiKoinofelous = 13,
        [Description("Εισαγωγή Εργαζομένων απο Excel")]
        AntlisiErgazomenonApoExcel = 14,
        [Description("Εισαγωγή Εργαζομένων Πρακτικής Άσκησης")]
        AntlisiErgazomenonApoErganiPraktikiAskisi = 15,
        /// <summary>
        /// The later kinds start at 20, so 16 to 19 have no member.
        /// </summary>
        [Description("Πίνακες Προσωπικού (ΝΕΟ) (Και για Ε4 ΕΤΗΣΙΟ)")]
        PinakesProsopikouNeo = 20,
        [Description("Παράταξη")]
        Parakataxi = 21,
        [Description("Επιστροφή")]
        Epistrofi = 22,
        [Description("Λήξη")]
        Lixi = 23,
        [Description("Κατάθεση")]
        Katathesi = 24,
        [Description("Πράξη Αναγνώρισης")]
        PraxiAnagnorisis = 25,
        [Description("Εργοδοτική Αναφορά Συλλόγου")]
        ErgodotikiAnaforaSyllogou = 26,
        [Description("Εργοδοτική Αναφορά Ελληνικού Δημοσίου")]
        ErgodotikiAnaforaEllinikouDimosiou = 27,
        [Description("Εργοδοτική Αναφορά Επιχείρησης")]
        ErgodotikiAnaforaEpixeirisis = 28,
        /// <summary>
        /// Invalid is 0 and declared last, so default(TyposArcheiouErgani) and any unset field read
        /// as Invalid, and Enum.GetValues lists it first.
        /// </summary>
        [Description("Μη Έγκυρο")]
        Invalid = 0
    }
}
