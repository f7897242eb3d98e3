/*
 * Education levels 1 to 8, from the primary school leaving certificate up to the doctorate; each
 * Greek description lists the qualifications the level covers.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Values rise with the level of study, so the integer can order levels; Epipedo3 and Epipedo5
    /// each group several qualifications under one value.
    /// </summary>
    public enum EpipedoSpoudon
    {
        [Description("Απολυτήριο Δημοτικού")]
        Epipedo1 = 1,

        [Description("Απολυτήριο Γυμνασίου")]
        Epipedo2 = 2,

        [Description("Απολυτήριο Σχολής Επαγγελματικής Κατάρτισης (ΣΕΚ), Απολυτήριο Μεταγυμνασιακού ΙΕΚ")]
        Epipedo3 = 3,

        [Description("Απολυτήριο Γενικού Λυκείου, Απολυτήριο ΕΠΑΛ - ΕΠΑΣ")]
        Epipedo4 = 4,

        [Description("Απολυτήριο Τεχνικού - Επαγγελματικού Λυκείου με τάξη μαθητείας, Πτυχίο ΙΕΚ, Πτυχίο Μεταδευτεροβάθμιας Εκπαίδευσης")]
        Epipedo5 = 5,

        [Description("Πτυχίο ΤΕΙ, Πτυχίο ΑΕΙ")]
        Epipedo6 = 6,

        [Description("Μεταπτυχιακός Τίτλος Ειδίκευσης")]
        Epipedo7 = 7,

        [Description("Διδακτορικό Δίπλωμα")]
        Epipedo8 = 8
    }
}
