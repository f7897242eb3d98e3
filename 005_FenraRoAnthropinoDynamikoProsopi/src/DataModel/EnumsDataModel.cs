/*
 * Defines three enums whose members carry Greek label text through DescriptionAttribute from
 * System.ComponentModel, which code can read by reflection to show a member's label. Every member
 * has an explicit number, so integers that are stored or serialized stay bound to the same member
 * even if the members are reordered. Only TyposFiltrouEidousAdeias has a member for 0.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

public enum TyposFiltrouEidousAdeias
{
    [Description("Χωρίς Φίλτρο")]
    None = 0,

    [Description("Φύλο Εργαζομένου")]
    ErgazomenosFylo = 1,

    [Description("Έχει Ανήλικα Τέκνα")]
    ErgazomenosEcheiAnilikaTekna = 2,

    [Description("Αρ. Ανήλικων Τέκνων Εργαζομένου")]
    ErgazomenosArithmosAnilikonTeknon = 3,

    [Description("Βαθμός Αναπηρίας Εργαζομένου")]
    ErgazomenosVathmosAnapirias = 4,

    [Description("Βαθμός Αναπηρίας Τέκνου")]
    TeknoVathmosAnapirias = 5,

    [Description("Θέση Εργαζομένου")]
    ErgazomenosThesi = 6,

    [Description("Σχέση Εργασίας")]
    ErgazomenosSchesiErgasias = 7,

    [Description("Είδος Σύμβασης")]
    ErgazomenosEidosSymvasis = 8,

    [Description("Ειδικότητα")]
    ErgazomenosEidikotita = 9,

    [Description("Κλάδος")]
    ErgazomenosKlados = 10,

    [Description("Είναι Δικαστικός Συμπαραστάστης")]
    ErgazomenosEinaiDikastikosSymparastatis = 11,

    [Description("Μονάδα Εργαζομένου")]
    ErgazomenosMonada = 12,

    [Description("Κατηγορία Εκπαίδευσης")]
    KatigoriaEkpaideusis = 13
}

/// <summary>
/// Numbering starts at 1, so the default value 0 matches no member here, and Enum.IsDefined returns
/// false for it; TyposYperorias below follows the same rule.
/// </summary>
public enum TyposTropouApochorisis
{
    [Description("Αποχώρηση")]
    Apochorisi = 1,

    [Description("Μετάταξη")]
    Metataksi = 2,

    [Description("Απόσπαση")]
    Apospasi = 3,

    [Description("Άλλος")]
    Allos = 4
}

public enum TyposYperorias
{
    [Description("Ωρομίσθιο προσωπικού για υπηρεσίες πλην 12ωρης ή 24ωρης λειτουργίας")]
    PlinDodekaorisEikositetraosisLeitourgias = 1,

    [Description("Ωρομίσθιο προσωπικού για υπηρεσίες 12ωρης ή 24ωρης λειτουργίας")]
    DodekaorisEikositetraosisLeitourgias = 2,

    [Description("Υπερωρίες - Υπερεργασία Ιδιωτικού τομέα")]
    YperergasiaIdiotikouΤomea = 3,

    [Description("Κανονικές Ώρες Ωρομισθίων")]
    OresOromisthion = 4
}
