/*
 * Kinds of cell in a schedule grid, labelled through Display(Name) rather than Description.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// No values are set, so members count from 0 in declaration order; inserting or reordering a
    /// member shifts the integer of every later one.
    /// </summary>
    public enum EidosKeliou
    {
        [Display(Name = "Βάρδια Ωραρίου")]
        VardiaOrariou,

        [Display(Name = "Βάρδια Εργαζομένου")]
        VardiaErgazomenou,

        [Display(Name = "Αργία")]
        Argia,

        [Display(Name = "Ημιαργία")]
        Imiargia,

        [Display(Name = "Άδεια Εκκρεμής")]
        AdeiaEkkremis,

        [Display(Name = "Άδεια Ενεργή")]
        AdeiaEnergi,

        [Display(Name = "Άδεια Ανενεργή")]
        AdeiaAnenergi,

        /// <summary>
        /// From here to the end, members carry no Display attribute, so nothing here supplies a
        /// label for them.
        /// </summary>
        KanonikiAdeia,
        EpiploYpallilou,
        RepoRepoEpaggelmatiki,
        RepoRepoGameri,
        Kyoferisi,
        Meletiki,
        Logou
    }
}
