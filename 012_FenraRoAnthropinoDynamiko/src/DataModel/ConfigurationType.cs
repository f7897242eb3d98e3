/*
 * Lists the kinds of value a configurable field can hold, each with an explicit number from 1 to
 * 16 and a Greek Description attribute, from System.ComponentModel, that can be read as a label.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// No member has the value 0, so a default(ConfigurationType) matches none of the named kinds.
    /// </summary>
    public enum ConfigurationType
    {
        [Description("Κείμενο")]
        String = 1,
        [Description("Λίστα μίας επιλογής")]
        Select = 2,
        [Description("Λίστα πολλαπλών επιλογής")]
        MultiSelect = 3,
        [Description("Αριθμός")]
        Number = 4,
        [Description("Ημερομηνία")]
        Date = 5,
        [Description("Ημερομηνία και Ώρα")]
        DateTime = 6,
        [Description("Δυναμικό Πεδίο(Βάση)")]
        Dynamic = 7,
        [Description("Κείμενο Πολλαπλές γραμμές")]
        StringMultiLine = 8,
        [Description("Checkbox")]
        Checkbox = 9,
        [Description("Ώρα")]
        Time = 10,
        [Description("Έτος")]
        Year = 11,
        [Description("Ναι/Όχι")]
        Boolean = 12,
        [Description("Ακέραιος")]
        Integer = 13,
        [Description("Δεκαδικός")]
        Decimal = 14,
        [Description("Λίστα κειμένων")]
        StringList = 15,
        [Description("Στοιχείο καταλόγου")]
        StoixeioKatalogou = 16
    }
}
