/*
 * Ways a sickness absence cuts the daily wage. Values run from 1 to 7 without gaps, and 6 and 7
 * are set explicitly.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum AstheneiaTroposPerikopisImeromisthiou
    {
        [Description("Χωρίς περικοπή")]
        XorisPerikopi = 1,

        [Description("Τρείς πρώτες ημέρες ανα έτος")]
        AnaEtos,

        /// <summary>
        /// This name and ΑnaYpologismoAnaDiastima begin with a Greek capital Alpha rather than a
        /// Latin A, so a search typed with a Latin letter will not find them.
        /// </summary>
        [Description("Τρείς πρώτες ημέρες κάθε κατάστασης")]
        ΑnaYpologismo,

        [Description("Τρείς πρώτες ημέρες ανα έτος ή Ασθένεια εώς 3 μέρες")]
        AnaEtos_H_EosTrisMeres,

        [Description("Τρείς πρώτες ημέρες κάθε διαστήματος κάθε κατάστασης")]
        ΑnaYpologismoAnaDiastima,
        [Description("Μισό ημερομίσθιο")]
        MisoImeromisthio = 6,
        [Description("Βάσει μισθολογίου")]
        Misthologio = 7
    }
}
