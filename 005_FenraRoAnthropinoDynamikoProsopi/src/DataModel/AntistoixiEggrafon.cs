/*
 * Lists the bases for matching records, such as the employee card, the latest contract or
 * placement, or a degree by institution. Implicit values run from 1 to 5.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum AntistoixiEggrafon
    {
        [Description("Καρτέλα Εργαζομένου")]
        KartelaErgazomenou = 1,
        [Description("Τελευταία Σύμβαση")]
        TeleutaiaSymvasi,
        [Description("Τελευταία Τοποθέτηση")]
        TeleutaiaTopothetisi,
        [Description("Πτυχίο με βάση Εκπαιδευτικό Ίδρυμα")]
        PtyxioMeVasiEkpaideutikoIdrima,
        [Description("Νέα Εγγραφή στο ΠΥΜ")]
        NeaEggrafiStoPym,
    }
}
