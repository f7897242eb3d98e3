/*
 * Kinds of time-clock entry, including arrival, departure, break and outside work, along with a
 * void marker.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum EidosEggrafisOras
    {
        [Description("Άγνωστο")]
        Agnosto = 0,

        [Description("Προσέλευση")]
        Proselefsi = 1,

        [Description("Αποχώρηση")]
        Apochorisi = 2,

        /// <summary>
        /// Each Eisodos member is described as the end of a break or of outside work, and each
        /// Exodos member as its start.
        /// </summary>
        [Description("Λήξη Διάλειμματος")]
        DialeimmaEisodos = 3,

        [Description("Έναρξη Διάλειμματος")]
        DialeimmaExodos = 4,

        [Description("Λήξη Εξωτερικής Εργασίας")]
        ExoterikiErgasiaEisodos = 5,

        [Description("Έναρξη Εξωτερικής Εργασίας")]
        ExoterikiErgasiaExodos = 6,

        /// <summary>
        /// Values 7 and 8 are unused. Members from 10 to 13 carry no Description attribute.
        /// </summary>
        [Description("Άκυρο")]
        Akyro = 9,

        Sygxrono = 10,

        EksypiretisisPelati = 11,

        HmateleisPelati = 12,

        Diakopi = 13,
    }
}
