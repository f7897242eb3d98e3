using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// How the bulk merge finds the employee records that are duplicates of each other.
    /// </summary>
    public enum TroposLeitourgias
    {
        [Description("Έλεγχος Στοιχείων Μητρώου")]
        ElegxosStoixeioiMitroon = 1,
        [Description("Έλεγχος Ταυτοτήτων")]
        Tautotites = 2
    }
}
