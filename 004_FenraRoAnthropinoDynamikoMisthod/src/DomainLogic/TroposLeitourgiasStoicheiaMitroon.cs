using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// The identity number that the identity check of the bulk merge compares.
    /// </summary>
    public enum TroposLeitourgiasStoicheiaMitroon
    {
        [Description("ΑΦΜ")]
        Afm = 1,
        [Description("ΑΜΚΑ")]
        Amka = 2,
        [Description("Αριθμός Ταυτότητας")]
        ArithmosTaftotitas = 3
    }
}
