/*
 * A five-day or six-day working week; each value equals its day count, so (int)EksaImeri is 6, and
 * no member has 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ImeresApasxolisisOrariou
    {
        [Description("5")]
        PentaImeri = 5,
        [Description("6")]
        EksaImeri = 6
    }
}
