/*
 * Filter choices on differences at Klimakio level, Vathmos level or both. Implicit values 1 to 3
 * select a difference, and 4 to 6 select its absence.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum DiaforesKlimakiaVathmoi
    {
        [Description("Διαφορά στο Κλιμάκιο")]
        DiaforaSeKlimakio = 1,

        [Description("Διαφορά στον Βαθμό")]
        DiaforaSeVathmo,

        [Description("Διαφορά και στα δύο")]
        DiaforaKaiStaDuo,

        [Description("Χωρίς Διαφορά στο Κλιμάκιο")]
        XorisDiaforaSeKlimakio,

        [Description("Χωρίς Διαφορά στον Βαθμό")]
        XorisDiaforaSeVathmo,

        [Description("Χωρίς Διαφορά και στα δύο")]
        XorisDiaforaKaiStaDuo,
    }
}
