/*
 * Decision kinds: ApofasiKlimakiou is 1 and ApofasiVathmou is 2.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public enum ApofasiType
    {
        [Description("Απόφαση Κλιμακίου")]
        ApofasiKlimakiou = 1,
        [Description("Απόφαση Βαθμού")]
        ApofasiVathmou = 2
    }
}
