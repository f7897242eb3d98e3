/*
 * Filter choices on whether a decision exists at Klimakio level, Vathmos level or both. Values 1
 * to 3 select having one, and 4 to 6 mirror them for lacking it.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ApofaseisFilter
    {
        [Description("Έχει Απόφαση στο Κλιμάκιο")]
        ExeiApofasiSeKlimakio = 1,
        [Description("Έχει Απόφαση στον Βαθμό")]
        ExeiApofasiSeVathmo = 2,
        [Description("Έχει Απόφαση και στα δύο")]
        ExeiApofasiKaiStaDuo = 3,
        [Description("Δεν έχει Απόφαση στο Κλιμάκιο")]
        DenExeiApofasiSeKlimakio = 4,
        [Description("Δεν έχει Απόφαση στον Βαθμό")]
        DenExeiApofasiSeVathmo = 5,
        [Description("Δεν έχει Απόφαση και στα δύο")]
        DenExeiApofasiKaiStaDuo = 6,
    }
}
