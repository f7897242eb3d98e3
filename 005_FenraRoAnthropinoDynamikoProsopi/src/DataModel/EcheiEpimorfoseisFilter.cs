/*
 * Filter on trainings: Oxi is 0, Nai is 1, and the scored-training option takes implicit value 2.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EcheiEpimorfoseisFilter
    {
        [Description("Όχι")]
        Oxi = 0,

        [Description("Ναι")]
        Nai = 1,
        /// <summary>
        /// Μοριοδοτούμενη
        /// </summary>
        [Description("Ναι, Μοριοδοτούμενη")]
        NaiKaiMoriodotoumeni,
    }
}
