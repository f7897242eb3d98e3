/*
 * Actions of a bulk calculation of limits: create limits, update existing ones, carry the regular
 * balance over from the previous year, or create limits by carrying that balance over.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// No member is 0, so an action left unset matches none of them.
    /// </summary>
    public enum MazikosYpologismosOrionAction
    {
        [Description("Δημιουργία Ορίων")]
        DimiourgiaOrion = 1,
        [Description("Ενημέρωση Υπαρχόντων Ορίων")]
        EnimerosiYparxontonOrion = 2,
        [Description("Μεταφορά Υπολοίπου Κανονικής από Προηγούμενο Έτος")]
        MetaforaYpoloipouKanonikisApoProigoumemenoEtos = 3,
        [Description("Δημιουργία Ορίων Μέσω Μεταφοράς Υπολοίπου από Προηγούμενο Έτος")]
        DimiourgiaOrionMeMetaforaApoProigoumenoEtos = 4
    }
}
