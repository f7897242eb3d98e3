using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    /// <summary>
    /// Καταστάσεις Υπολογισμού Εργατικού Δυναμικού
    /// </summary>
    public enum KatastasiYpologismou
    {
        [Description("Νέος")]
        Neos = 1,
        [Description("Σε Υπολογισμό")]
        SeYpologismo = 2,
        [Description("Ολοκληρώθηκε")]
        Oloklirothike = 3,
        [Description("Σφάλμα")]
        Sfalma = 4,
        [Description("Κλειδωμένος")]
        Kleidomenos = 5
    }
}
