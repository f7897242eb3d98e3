using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Values 3, 4, 7 and 11 match the filing form numbers; import kinds use 12 to 15 and the new
    /// staff tables use 20.
    /// </summary>
    public enum TyposArcheiouErgani
    {
        [Description("E3: Αναγγελία Πρόσληψης")]
        E3 = 3,
        [Description("E4: Πίνακας Προσωπικού")]
        E4 = 4,
        [Description("E7: Αναγγελία λύσης σύμβασης")]
        E7 = 7,
        [Description("E11: Γνωστοποίηση Στοιχείων Ετήσιας Κανονικής Άδειας")]
        E11 = 11,
        [Description("Εισαγωγή Εργαζομένων Κεντρικού Μητρώου")]
        AntlisiErgazomenonApoErganiMitroo = 12,
        [Description("Εισαγωγή Εργαζομένων Κοινοφελούς")]
        AntlisiErgazomenonApoErganiKoinofelous = 13,
        [Description("Εισαγωγή Εργαζομένων απο Excel")]
        AntlisiErgazomenonApoExcel = 14,
        [Description("Εισαγωγή Εργαζομένων Πρακτικής Άσκησης")]
        AntlisiErgazomenonApoErganiPraktikiAskisi = 15,
        [Description("Πίνακες Προσωπικού (ΝΕΟ) (Και για Ε4 ΕΤΗΣΙΟ)")]
        PinakesProsopikouNeo = 20
    }
}
