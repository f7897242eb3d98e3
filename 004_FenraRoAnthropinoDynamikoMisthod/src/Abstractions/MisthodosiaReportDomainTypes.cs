/*
 * Defines the payroll app's report domain types and registers them after the parent app's reports.
 * A private factory builds every instance with HrApp.Misthodosia and both trailing flags false, so
 * the fields differ only by id, name and Greek title. Public string constants repeat those titles
 * for code that matches reports by their visible text. InitMisthodosiaReportDomainTypes, called by
 * the provider's report getter, adds all fourteen instances to the ReportDomainType dictionary
 * under keys equal to their name arguments.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;

/// <summary>
/// Inherits the parent app's report class, so the parent's report fields are reachable through this
/// class name.
/// </summary>
public class MisthodosiaReportDomainTypes : ProsopikoReportDomainTypes
{
    /// <summary>
    /// Each constant equals the description passed for the matching field below, but the factory
    /// calls repeat that text as literals instead of using these constants, so changing one leaves
    /// the other unchanged.
    /// </summary>
    public const string ReportMisthodotikiKatastasi = "Εκτύπωση Μισθοδοτικής Κατάστασης";
    public const string ReportMisthodotikiKatastasiOAED = "Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ";
    public const string ReportMisthodotikiKatastasiOAEDMeAnalysi = "Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ με Ανάλυση Πακέτων";
    public const string ReportMisthodotikiKatastasiProkatavolonEap = "Εκτύπωση Προκαταβολών (ΕΑΠ)";
    public const string ReportDiakopiMisthodosias = "Εκτύπωση Διακοπής Μισθοδοσίας";
    public const string ReportListaMisthodosion = "Εκτύπωση Λίστας Μισθοδοσιών";
    public const string ReportApodeixiPliromisErgazomenou = "Εκτύπωση Απόδειξης Πληρωμής";
    public const string ReportEktyposiGiaTameiaSynoptikaList = "Εκτύπωση Συνόλων ΜΚ Συνοπτικά";
    public const string ReportEktyposiGiaTameiaAnalytikaAnaYpalliloList = "Εκτύπωση Συνόλων ΜΚ Αναλυτικά Ανά Υπάλληλο";
    public const string ReportEktyposiProvolisSynolonKatastaseon = "Εκτύπωση Συνόλων Κάταστάσεων Μισθοδοσίας";
    public const string ReportDaneiaErgazomenon = "Εκτύπωση Δανείων Εργαζομένων";
    public const string ReportKatastasiFmyErgazomenou = "Εκτύπωση Κατάστασης ΦΜΥ Εργαζομένου";
    public const string ReportProtypaApd = "Εκτύπωση Προτύπου ΑΠΔ";
    public const string ReportParousiesApoParousiologio = "Εκτύπωση Παρουσιών απο Παρουσιολόγιο";


    /// <summary>
    /// A static method rather than a field, so the field initializers below can call it regardless
    /// of their textual order; the two false arguments are the same for every payroll report.
    /// </summary>
    static ReportDomainType _createMisthodosiaReportDomainType(int id, string name, string description)
    {
        return new ReportDomainType(id, name, description, HrApp.Misthodosia, false, false);
    }
    //Model Domain Types:
    public static ReportDomainType MisthodotikiKatastasi = _createMisthodosiaReportDomainType(10000, "ReportMisthodotikiKatastasi", "Εκτύπωση Μισθοδοτικής Κατάστασης");

    /// <summary>
    /// The ids are not in declaration order: 10004 and 10005 are declared before 10002 and 10003.
    /// All fourteen ids are distinct and run from 10000 to 10160.
    /// </summary>
    public static ReportDomainType MisthodotikiKatastasiOAED = _createMisthodosiaReportDomainType(10001, "ReportMisthodotikiKatastasiOAED", "Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ");
    public static ReportDomainType MisthodotikiKatastasiOAEDMeAnalysi = _createMisthodosiaReportDomainType(10004, "ReportMisthodotikiKatastasiOAEDMeAnalysi", "Εκτύπωση Μισθοδοτικής Κατάστασης ΟΑΕΔ με Ανάλυση Πακέτων");
    public static ReportDomainType MisthodotikiKatastasiProkatavolonEap = _createMisthodosiaReportDomainType(10005, "ReportMisthodotikiKatastasiProkatavolonEap", "Εκτύπωση Προκαταβολών (ΕΑΠ)");
    public static ReportDomainType DiakopiMisthodosias = _createMisthodosiaReportDomainType(10002, "ReportDiakopiMisthodosias", "Εκτύπωση Διακοπής Μισθοδοσίας");
    public static ReportDomainType ListaMisthodosion = _createMisthodosiaReportDomainType(10003, "ReportListaMisthodosion", "Εκτύπωση Λίστας Μισθοδοσιών");

    public static ReportDomainType ApodeixiPliromisErgazomenou = _createMisthodosiaReportDomainType(10010, "ReportApodeixiPliromisErgazomenou", "Εκτύπωση Απόδειξης Πληρωμής");
    public static ReportDomainType EktyposiGiaTameiaSynoptikaList = _createMisthodosiaReportDomainType(10100, "ReportEktyposiGiaTameiaSynoptikaList", "Εκτύπωση Συνόλων ΜΚ Συνοπτικά");
    public static ReportDomainType EktyposiGiaTameiaAnalytikaAnaYpalliloList = _createMisthodosiaReportDomainType(10105, "ReportEktyposiGiaTameiaAnalytikaAnaYpalliloList", "Εκτύπωση Συνόλων ΜΚ Αναλυτικά Ανά Υπάλληλο");
    public static ReportDomainType EktyposiProvolisSynolonKatastaseon = _createMisthodosiaReportDomainType(10110, "ReportEktyposiProvolisSynolonKatastaseon", "Εκτύπωση Συνόλων Κάταστάσεων Μισθοδοσίας");

    public static ReportDomainType DaneiaErgazomenon = _createMisthodosiaReportDomainType(10130, "ReportDaneiaErgazomenon", "Εκτύπωση Δανείων Εργαζομένων");
    
    /// <summary>
    /// The field name is plural and differs from its name argument and key,
    /// ReportKatastasiFmyErgazomenou, which the constant of the same name also holds; lookups go by
    /// the key.
    /// </summary>
    public static ReportDomainType KatastaseisFmyErgazomenon = _createMisthodosiaReportDomainType(10140, "ReportKatastasiFmyErgazomenou", "Εκτύπωση Κατάστασης ΦΜΥ Εργαζομένου");
    public static ReportDomainType ProtypaApd = _createMisthodosiaReportDomainType(10150, "ReportProtypaApd", "Εκτύπωση Προτύπου ΑΠΔ");
    /// <summary>
    /// Last and highest id, 10160. A new report needs a field here and a key in
    /// InitMisthodosiaReportDomainTypes, plus a constant above if code matches it by title.
    /// </summary>
    public static ReportDomainType ParousiesApoParousiologio = _createMisthodosiaReportDomainType(10160, "ReportParousiesApoParousiologio", "Εκτύπωση Παρουσιών απο Παρουσιολόγιο");

    /// <summary>
    /// Named Init rather than Initialize, unlike the sibling classes; the provider calls it by this
    /// name. Each key is the second factory argument, which carries a Report prefix that the field
    /// names lack; for example, field ProtypaApd is stored under ReportProtypaApd.
    /// </summary>
    public static void InitMisthodosiaReportDomainTypes()
    {
        //First add the parent Types as their TypesDictionary also needs to be initialized
        ProsopikoReportDomainTypes.InitializeProsopikoReportDomainTypes();

        //Now add the Types declared for this App
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportMisthodotikiKatastasi", MisthodotikiKatastasi);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportMisthodotikiKatastasiOAED", MisthodotikiKatastasiOAED);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportMisthodotikiKatastasiOAEDMeAnalysi", MisthodotikiKatastasiOAEDMeAnalysi);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportMisthodotikiKatastasiProkatavolonEap", MisthodotikiKatastasiProkatavolonEap);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportDiakopiMisthodosias", DiakopiMisthodosias);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportListaMisthodosion", ListaMisthodosion);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportApodeixiPliromisErgazomenou", ApodeixiPliromisErgazomenou);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportEktyposiGiaTameiaSynoptikaList", EktyposiGiaTameiaSynoptikaList);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportEktyposiGiaTameiaAnalytikaAnaYpalliloList", EktyposiGiaTameiaAnalytikaAnaYpalliloList);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportEktyposiProvolisSynolonKatastaseon", EktyposiProvolisSynolonKatastaseon);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportDaneiaErgazomenon", DaneiaErgazomenon);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportKatastasiFmyErgazomenou", KatastaseisFmyErgazomenon);
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportProtypaApd", ProtypaApd);
        // TryAdd leaves any entry already under a key, so a second call from another provider
        // instance keeps the instances stored first.
        DomainTypesCollection<ReportDomainType>.TypesDictionary.TryAdd("ReportParousiesApoParousiologio", ParousiesApoParousiologio);
    }
}
