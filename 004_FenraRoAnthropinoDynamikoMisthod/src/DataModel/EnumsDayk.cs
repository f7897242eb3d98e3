/*
 * DAYK and retroactive-payment enums: kinds of retroactive payment, payroll state type and item
 * sign, special salary reduction cases, and the insurance category an item maps to.
 */
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    /// <summary>
    /// Retroactive kinds are numbered 1 to 29 without gaps. The first three separate earnings,
    /// deductions, or both. Later members cover buy-outs, attendance sheets, totals per payroll
    /// kind, and filters such as only with difference or all.
    /// </summary>
    public enum TyposAnadromikon
    {
        [Description("Αναδρομικά Αποδοχών")]
        AnadromikaApodochon = 1,
        [Description("Αναδρομικά Κρατήσεων")]
        AnadromikaKratiseon = 2,
        [Description("Αναδρομικά Αποδοχώv και Κρατήσεων")]
        AnadromikaApodoxonKaiKratiseon = 3,
        [Description("Εξαγορά")]
        Exagora = 4,
        [Description("Παρουσιολόγια")]
        Parousiologia = 5,
        [Description("Αποδοχές, κρατήσεις και άδειες")]
        ApodoxesKaiKratiseisAdeies = 6,
        [Description("Αποδοχή τέλους")]
        ApodoxiTelous = 7,
        [Description("Μικτό")]
        BrutoMikto = 8,
        [Description("Διαφορά φύρανσης")]
        DiafporaFyrandas = 9,
        [Description("Διαφορά κεφαλαίου")]
        DiafporaKefalaio = 10,
        [Description("Διορθωτικό χωρίς")]
        DiorthotikoChoris = 11,
        [Description("Διορθωτικό πολλών")]
        DiorthotikoPolles = 12,
        [Description("Διορθωτικό προηγούμενου μήνα")]
        DiorthotikoProigoumenouMinos = 13,
        [Description("Σύνολο στοιχείων είδους μισθοδοσίας")]
        EidosMisthodosiasStoicheiaSynolo = 14,
        [Description("Επιστροφή")]
        Epistrofi = 15,
        [Description("Εργαζόμενος ΜΑ")]
        ErgazomenosMa = 16,
        [Description("Εργαζόμενος ΜΗ")]
        ErgazomenosMh = 17,
        [Description("Σύνολο δώρου Χριστουγέννων")]
        ErgazomenouDoroChristougennonSynolo = 18,
        [Description("Σύνολο δώρου Πάσχα")]
        ErgazomenouDoroPaschaSynolo = 19,
        [Description("Σύνολο επιδόματος αδείας")]
        ErgazomenouEpidomaAdeiasSynolo = 20,
        [Description("Σύνολο μισθοδοσίας")]
        ErgazomenouMisthodosiaSynolo = 21,
        [Description("Κρατήσεις και άδειες")]
        KratiseisAdeies = 22,
        [Description("Μόνο με διαφορά")]
        MonoMeDiafora = 23,
        [Description("Μόνο προς και από καταβολές")]
        MonoProsApoKataviles = 24,
        [Description("Μόνο προς καταβολές")]
        MonoProsKataviles = 25,
        [Description("Όλα")]
        Ola = 26,
        [Description("Ξένη")]
        Xeni = 27,
        [Description("Υλικό")]
        Yliko = 28,
        [Description("Υποχρεωτικό")]
        Ypoxreotiko = 29
    }

    /// <summary>
    /// Whether the state row refers to the exit month or the entry month.
    /// </summary>
    public enum DaykKatastasiPayrollTypos
    {
        [Description("Μήνας Εξόδου")]
        MinasExodou = 1,
        [Description("Οκτώβριος 2011/Μήνας Εισόδου")]
        MinasEisodou = 2
    }

    /// <summary>
    /// Casting to int gives +1 for earnings and −1 for deductions, which works as a sign factor: 50
    /// × (int)Kratisi is −50.
    /// </summary>
    public enum DaykKatastasiPayrollEidosStoicheiou
    {
        [Description("Αποδοχή")]
        Apodoxi = 1,
        [Description("Κράτηση")]
        Kratisi = -1
    }

    /// <summary>
    /// Salary reduction cases: 0 for no reduction, then availability status, reduction due to
    /// idleness, and other.
    /// </summary>
    public enum EidikiPeriptosiMeiosisMisthou
    {
        [Description("Χωρίς Μείωση")]
        XorisMeiosi = 0,
        [Description("Διαθεσιμότητα")]
        Diathesimotita = 1,
        [Description("Μείωση λόγω Αργίας")]
        MeiosiLogoArgias = 2,
        [Description("Άλλο")]
        Allo = 3
    }

    /// <summary>
    /// Insurance category an item maps to: main pension, MTPY, auxiliary, welfare lump sum, and 99
    /// for excluded, leaving 5 to 98 unused.
    /// </summary>
    public enum DaykStoicheioAntistixisi
    {
        [Description("Κύρια Σύνταξη")]
        KyriaSyntaxi = 1,
        [Description("ΜΤΠΥ")]
        Mtpy = 2,
        [Description("Επικουρικό")]
        Epikouriko = 3,
        [Description("Προνοίας - Εφάπαξ")]
        PronoiasEfapax = 4,
        [Description("Εξαιρούμενο")]
        Exereite = 99
    }
}
