/*
 * Payroll item group types, numbered 1 to 16, such as earnings, employer contribution, deduction,
 * loan, tax, income and compensation, with several finer deduction kinds. Each member's Greek
 * Description is its text label. The values are explicit, so reordering members keeps each
 * member's number.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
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
        [Description("Πάγιο Συντάκτη")]
        PagioSyntakti = 6,
        [Description("Πάγιο Συντάκτη Νοεμβρίου από Δεκέμβριο")]
        PagioSyntaktiNoemvrisApoDekemvri = 7,
        [Description("Πιστωτικά")]
        Pistotika = 8,
        [Description("Εισοδήματα")]
        Eisodimata = 9,
        [Description("Αποζημιώσεις")]
        Apozimiwseis = 10,
        [Description("Κράτηση ασφαλιστικού λογαριασμού")]
        KratisiAsfalistikoLogariasmo = 11,
        [Description("Κράτηση φορολογική")]
        KratisiPhorologiki = 12,
        [Description("Κράτηση άλλη")]
        KratisiAllo = 13,
        [Description("Μόνο προς")]
        MonoPros = 14,
        [Description("Μόνο από")]
        MonoApo = 15,
        [Description("Κατασκευαστικό")]
        Kataskeyastiko = 16
    }
}
