/*
 * Operating modes of the leave approval system, from no checks up to approvals and notifications
 * ordered by priority.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TroposLeitourgiasSistimatosEgkriseonAdeion
    {
        [Description("Χωρίς Ελέγχους")]
        ChorisElegxous = 1,
        /// <summary>
        /// 2 and 3 create approvals at submission: in 2 only notifications follow priority and
        /// approvals are free, while in 3 both follow it. 4 creates approvals with priority
        /// notifications, and its label does not mention submission.
        /// </summary>
        [Description("Δημιουργία κατα την Υποβολή, Ειδοποιήσεις με σειρά Προτεραιότητας, Εγκρίσεις ελεύθερες")]
        DimiourgiaOnYpovoliNotificationsOnlyMeSeiraProteraiotitas = 2,
        [Description("Δημιουργία κατα την Υποβολή, Εγκρίσεις & Ειδοποιήσεις με σειρά Προτεραιότητας")]
        DimiourgiaOnYpovoliNotificationsAndEgkriseisMeSeiraProteraiotitas = 3,
        [Description("Δημιουργία Εγκρίσεων & Ειδοποιήσεις με σειρά Προτεραιότητας")]
        DimiourgiaEgkriseonMeSeiraProteraiotitas = 4
    }
}
