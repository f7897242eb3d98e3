using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Each member carries a Description text, so it can be shown as a label; None = 0 is what a
    /// new or default value reads as.
    /// </summary>
    public enum PermissionToSubmitAdeies
    {
        [Description("Unset")]
        None = 0,
        [Description("Μονάδας μου")]
        MonoTiMonadaMou = 1,
        [Description("Μονάδας μου και υφισταμένων")]
        TisYpomonadesIErgasies = 2,
    }
}
