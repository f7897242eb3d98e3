/*
 * Two category enums. The members AkaAke and ApdTeka have the same numbers in both, 2 and 4, while
 * ApdEidikiKatigoria uses 0 for no category.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public enum ApdEidikiKatigoria
    {
        [Description("Χωρίς Ειδική Κατηγόρία")]
        XorisKatigoria = 0,
        [Description("ΑΠΔ ΕΔΟΕΑΠ")]
        AkaAke = 2,
        [Description("ΑΠΔ Τ.Ε.Κ.Α.")]
        ApdTeka = 4
    }
    /// <summary>
    /// Apd is 1 and Apdd is 3; these two values have no counterpart in ApdEidikiKatigoria.
    /// </summary>
    public enum ApdKatigoria
    {

        [Description("ΑΠΔ")]
        Apd = 1,
        [Description("ΑΠΔ ΕΔΟΕΑΠ")]
        AkaAke = 2,
        [Description("ΑΠΔ Δημοσίου")]
        Apdd = 3,
        [Description("ΑΠΔ Τ.Ε.Κ.Α.")]
        ApdTeka = 4





    }

}
