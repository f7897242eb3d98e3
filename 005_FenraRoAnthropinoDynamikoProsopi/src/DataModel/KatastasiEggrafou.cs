/*
 * States of a document as it moves through submission and verification.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum KatastasiEggrafou
    {
        [Description("Προς Προσκόμιση")]
        ProsProskomisi = 1,

        [Description("Έχει Υποβληθεί")]
        EcheiYpovlithei = 2,

        /// <summary>
        /// Members are declared out of numeric order. Enum.GetValues sorts by value, so a list
        /// built from it shows Egkyro (3) and Akyro (4) before ProsElegchoGnisiotitas (5), which
        /// differs from the order in this source.
        /// </summary>
        [Description("Προς Έλεγχο Γνησιότητας")]
        ProsElegchoGnisiotitas = 5,

        [Description("Έγκυρο-Έχει Ελεγχθεί")]
        Egkyro = 3,

        [Description("Άκυρο")]
        Akyro = 4,
        /// <summary>
        /// Ypovlithike (6) and EcheiYpovlithei (2) carry close labels, so tell them apart by value,
        /// not by text.
        /// </summary>
        [Description("Υποβλήθηκε")]
        Ypovlithike = 6,
        [Description("Σε Επεξεργασία")]
        ENARKSISEpexergasia = 7,
        [Description("Οριστικό")]
        Oristiko = 8,
        [Description("Σε Εκκρεμότητα")]
        SeLamekanoEkkremous = 9,
        [Description("Προσκομίστηκε και Επαληθεύτηκε")]
        ProskomiseKaiEpalitheutike = 10

    }
}
