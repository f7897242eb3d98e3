/*
 * Sources from which employees are imported: registry, supplementary registry and announcement
 * feeds of ERGANI, or an Excel file.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum PigiAntlisisErgazomenon
    {
        [Description("Εργάνη - Μητρώο")]
        ErganiMitroo = 1,
        [Description("Εργάνη - Αναγγελίες Κοινωφελών")]
        ErganiKoinofelous = 2,
        [Description("Εργάνη - Αναγγελίες Πρακτικής Άσκησης")]
        ErganiPraktikiAskisi = 4,
        /// <summary>
        /// Excel is 3 although it is declared after 4; Enum.GetValues returns members by value, so
        /// it lists Excel before ErganiPraktikiAskisi.
        /// </summary>
        [Description("Αρχείο Excel")]
        Excel = 3,
        [Description("Εργάνη - Αναγγελίες")]
        Ergani = 5,
        [Description("Εργάνη - Συμπληρωματικά Στοιχεία Μητρώου")]
        ErganiStoixeiaSympliromaMitrooSiemensEM = 6

    }
}
