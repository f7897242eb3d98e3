/*
 * Ways a sickness absence affects the hazard allowance: no cut, a cut in that allowance, or
 * standalone. Values run from 1 to 3.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum AstheneiaTroposPerikopisEpidmatoAnthigieinis
    {
        [Description("Χωρίς περικοπή")]
        XorisPerikopi = 1,
        [Description("Με περικοπή στο Επίδομα Ανθυγιεινής")]
        MePerikopiStEpidmatoAnthigieinis,
        [Description("Αυτόνομο")]
        Aytonomo,
    }
}
