using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    /// <summary>
    /// Each member carries a Description text, so it can be shown as a label; Unset = 0 is what a
    /// new or default value reads as.
    /// </summary>
    public enum PermissionToSubmitAdeies
    {
        [Description("Unset")]
        Unset = 0,
        [Description("Μονάδας μου")]
        MonadasMou = 1,
        [Description("Μονάδας μου και υφισταμένων")]
        MonadasMouKaiIfistamenon = 2,
    }
}
