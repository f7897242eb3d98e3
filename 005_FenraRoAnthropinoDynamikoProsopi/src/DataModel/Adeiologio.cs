/*
 * Defines the view modes of the request screens and the actions that can be applied to a request,
 * with Greek display texts in Description attributes.
 */
using System.ComponentModel;
using System.Text.Json.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Values run from 1 to 8 with no zero member. Modes 3 to 8 are filtered request lists, such as
    /// requests awaiting approval by the current user or by their unit.
    /// </summary>
    public enum AdeiologioViewMode
    {
        [Description("Λίστα Αιτήσεων")]
        ListView = 1,

        [Description("Ημερολόγιο")]
        CalendarView = 2,

        [Description("Αιτήσεις Προς Απόφαση")]
        ListViewAitiseisProsApofasis = 3,

        [Description("Αιτήσεις Υφισταμένων")]
        ListViewAitiseisYfistamenon = 4,

        [Description("Αιτήσεις όπου είμαι Εγκριτής και εκκρεμούν προηγούμενες Εγκρίσεις")]
        ListViewAitiseisPouEimaiEgkritisKaiEkkremounOiProigoumenes = 5,

        [Description("Αιτήσεις προς Έγκριση από εμένα")]
        ListViewAitiseisProsEgkrisiApoEmenaTora = 6,

        [Description("Αιτήσεις Πρός Έγκριση Από τη Μονάδα μου")]
        ListViewAitiseisProsEgkrisiApoTiMonadaMou = 7,

        [Description("Αιτήσεις Πρός Έγκριση Από Μονάδα Διαχείρισης Αδειών")]
        ListViewAitiseisProsEgkrisiApoMonadaYpefthyniAdeion = 8,
    }

    /// <summary>
    /// Invalid is the zero default, so an unset action reads as Invalid.
    /// </summary>
    public enum AitisiAdeiasActions
    {
        Invalid = 0,

        [Description("Απoθήκευση")]
        Save = 1,

        [Description("Υποβολή")]
        Ypovoli = 2,

        [Description("Έγκριση")]
        Egkrisi = 3,

        [Description("Ακύρωση")]
        Akirosi = 4,

        [Description("Απόρριψη")]
        Aporripsi = 5,

        [Description("Διαγραφή")]
        Delete = 6,

        [Description("Αναίρεση Ακύρωσης")]
        AnairesiAkirosis = 7,

        [Description("Ανάκληση Διαστημάτων")]
        Anaklisi = 8,

        [Description("Ολική Ανάκληση")]
        AnaklisiOliki = 9,

        [Description("Έκδοση Απόφασης")]
        EkdosiApofasis = 10,

        [Description("Δημιουργία και Υποβολή")]
        CreateAndYpovoli = 11,

        /// <summary>
        /// Members 12 to 15 carry no Description attribute, unlike the actions before them.
        /// </summary>
        Eisagwgi = 12,

        AnairesiAporripsis = 13,

        CreateNaYpovlithikeAbAnaklisi = 14,

        CreateNaYpovlithikeIsaxeri = 15,
    }
}
