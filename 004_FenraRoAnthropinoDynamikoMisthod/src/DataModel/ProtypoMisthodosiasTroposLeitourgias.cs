/*
 * Payroll template operating modes: use every item, or use only the items shared with the kind
 * being copied.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public enum ProtypoMisthodosiasTroposLeitourgias
    {
        [Description("Χρήση όλων των στοιχείων")]
        ChrisiOlonTonStoicheion = 1,
        [Description("Χρήση μόνο κοινών με αντιγραφόμενο είδος")]
        ChrisiKoinonStoicheionAntigrafomenouEidous = 2
    }
}
