/*
 * E3.1 announcement kinds sent to ERGANI for beneficiaries of community-benefit programmes,
 * labelled as the announcement, interruption, extension and corrective repeat.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// The values 35, 36, 37 and 61 are not consecutive and do not follow declaration order; no
    /// member is 0, so an unset value matches none of them.
    /// </summary>
    public enum TyposAnaggeliasErgani
    {
        [Description("E3.1 ΑΝΑΓΓΕΛΙΑ ΑΠΑΣΧΟΛΗΣΗΣ ΩΦΕΛΟΥΜΕΝΟΥ ΑΠΟ ΠΡΟΓΡΑΜΜΑΤΑ ΚΟΙΝΩΦΕΛΟΥΣ ΧΑΡΑΚΤΗΡΑ")]
        AnaggeliaApascholisis = 35,
        [Description("E3.1 ΑΝΑΓΓΕΛΙΑ ΑΠΑΣΧΟΛΗΣΗΣ ΩΦΕΛΟΥΜΕΝΟΥ ΑΠΟ ΠΡΟΓΡΑΜΜΑΤΑ ΚΟΙΝΩΦΕΛΟΥΣ ΧΑΡΑΚΤΗΡΑ - ΔΙΑΚΟΠΗ")]
        AnaggeliaApascholisisDiakopi = 37,
        [Description("E3.1 ΑΝΑΓΓΕΛΙΑ ΑΠΑΣΧΟΛΗΣΗΣ ΩΦΕΛΟΥΜΕΝΟΥ ΑΠΟ ΠΡΟΓΡΑΜΜΑΤΑ ΚΟΙΝΩΦΕΛΟΥΣ ΧΑΡΑΚΤΗΡΑ - ΕΠΙΜΗΚΥΝΣΗ/ΕΠΕΚΤΑΣΗ")]
        AnaggeliaApascholisisOrthiEpanalipsi = 36,
        [Description("E3.1 ΑΝΑΓΓΕΛΙΑ ΑΠΑΣΧΟΛΗΣΗΣ ΩΦΕΛΟΥΜΕΝΟΥ ΑΠΟ ΠΡΟΓΡΑΜΜΑΤΑ ΚΟΙΝΩΦΕΛΟΥΣ ΧΑΡΑΚΤΗΡΑ - ΟΡΘΗ ΕΠΑΝΑΛΗΨΗ")]
        AnaggeliaApascholisisEpimikinsiEpektasi = 61
    }
}
