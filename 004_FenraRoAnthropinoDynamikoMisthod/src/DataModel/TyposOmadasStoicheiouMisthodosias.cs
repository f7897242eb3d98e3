using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    /// <summary>
    /// The values are stored, so new group types should take numbers after 5.
    /// </summary>
    public enum TyposOmadasStoicheiouMisthodosias
    {
        [Description("Αποδοχή")]
        Apodochi = 1,
        [Description("Εργοδοτική εισφορά")]
        Ergodotiki = 2,
        [Description("Κράτηση")]
        Kratisi = 3,
        [Description("Δάνειο")]
        Daneio = 4,
        [Description("Φόρος")]
        Foros = 5,
        [Description("Εισοδήματα")]
        Eisodimata = 6,
        [Description("Αποζημιώσεις")]
        Apozimiwseis = 7,
        [Description("Κράτηση ασφαλιστικού λογαριασμού")]
        KratisiAsfalistikoLogariasmo = 8,
        [Description("Κράτηση φορολογική")]
        KratisiPhorologiki = 9,
        [Description("Κράτηση άλλη")]
        KratisiAllo = 10,
        [Description("Μόνο προς")]
        MonoPros = 11,
        [Description("Μόνο από")]
        MonoApo = 12
    }
}
