/*
 * Names two ways a contract ends. Numbering starts at 1, so OikeiothelisApochorisi is 2 and zero
 * matches no member.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums
{
    public enum TroposLiksisSymvasis
    {
        [Description("Λύση Σύμβασης")]
        LusiSymvasis = 1,

        [Description("Οικειοθελής Αποχώρηση")]
        OikeiothelisApochorisi,
    }
}
