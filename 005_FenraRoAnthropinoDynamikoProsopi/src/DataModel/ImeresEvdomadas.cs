/*
 * Days of the week as bit flags, with named sets for weekdays, the weekend and all days.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    [Flags]
    public enum ImeresEvdomadas
    {
        None = 0,
        [Description("Δευτέρα")]
        Deftera = 1,
        [Description("Τρίτη")]
        Triti = 2,
        [Description("Τετάρτη")]
        Tetarti = 4,
        [Description("Πέμπτη")]
        Pempti = 8,
        [Description("Παρασκευή")]
        Paraskevi = 16,
        /// <summary>
        /// 31 is 1+2+4+8+16, so HasFlag(Kathimerines) holds only when all five weekday bits are
        /// set.
        /// </summary>
        [Description("Καθημερινές")]
        Kathimerines = 31,
        [Description("Σάββατο")]
        Savvato = 32,
        [Description("Κυριακή")]
        Kyriaki = 64,
        /// <summary>
        /// 96 is 32+64, and Oles (127) equals Kathimerines | Savvatokyriako.
        /// </summary>
        [Description("Σαββατοκύριακο")]
        Savvatokyriako = 96,
        [Description("Όλες")]
        Oles = 127
    }
}
