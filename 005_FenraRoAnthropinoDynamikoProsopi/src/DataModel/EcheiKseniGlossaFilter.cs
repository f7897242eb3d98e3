/*
 * Foreign-language filter: Oxi is 0, Nai is 1 and NaiMeEparkeia is 2.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EcheiKseniGlossaFilter
    {
        [Description("Όχι")]
        Oxi = 0,
        [Description("Ναι")]
        Nai,
        [Description("Ναι με Επάρκεια")]
        NaiMeEparkeia,
    }
}
