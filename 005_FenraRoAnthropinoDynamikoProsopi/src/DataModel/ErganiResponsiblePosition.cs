/*
 * Whether a post counts as a responsible position for ERGANI: no; a post with managerial
 * authority; or a post paid at least six or eight times the statutory minimum wage.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum ErganiResponsiblePosition
    {
        /// <summary>
        /// Oxi is 1, not 0, so an unset field holds 0, which matches no member, not even Oxi.
        /// </summary>
        [Description("ΟΧΙ")]
        Oxi = 1,
        [Description("ΘΕΣΗ ΜΕ ΔΙΕΥΘΥΝΤΙΚΟ ΔΙΚΑΙΩΜΑ")]
        ThesiDiefthynti = 2,
        [Description("ΘΕΣΗ ΜΕ ΑΠΟΔΟΧΕΣ ΤΟΥΛΑΧΙΣΤΟΝ ΤΟΥ ΕΞΑΠΛΑΣΙΟΥ ΤΟΥ ΕΛΑΧΙΣΤΟΥ ΝΟΜΟΘΕΤΗΜΕΝΟΥ ΜΙΣΘΟΥ")]
        ThesiMeApodoxesToulaxiston6Plasies = 3,
        [Description("ΘΕΣΗ ΜΕ ΑΠΟΔΟΧΕΣ ΤΟΥΛΑΧΙΣΤΟΝ ΤΟΥ ΟΚΤΑΠΛΑΣΙΟΥ ΤΟΥ ΕΛΑΧΙΣΤΟΥ ΝΟΜΟΘΕΤΗΜΕΝΟΥ ΜΙΣΘΟΥ")]
        ThesiMeApodoxesToulaxiston8Plasies = 4
    }
}
