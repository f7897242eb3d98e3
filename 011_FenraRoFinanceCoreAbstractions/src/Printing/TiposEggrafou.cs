/*
 * Document types for printing, taken by IListOfFilters.GetPrintFilters; each member has a Greek
 * label through PerigrafiEktipotikou and an explicit id. The ids follow neither declaration order
 * nor a steady sequence: for example, ProtogenesAithma is 182 and Esoda_ApodeixhEsodon is 19.
 * Members must therefore keep their explicit values, and a new member needs an id not already
 * taken.
 */
namespace FenraRo.Finance.Core.Abstractions.Printing;

public enum TiposEggrafou
{
    [PerigrafiEktipotikou("Πρωτογενές αίτημα")]
    ProtogenesAithma = 182,

    [PerigrafiEktipotikou("Απόδειξη εσόδων")]
    Esoda_ApodeixhEsodon = 19,

    [PerigrafiEktipotikou("Κατάσταση αποδείξεων είσπραξης")]
    Esoda_KatastasiApodixeon = 202,

    [PerigrafiEktipotikou("Αναλυτική Κατάσταση αποδείξεων είσπραξης")]
    Esoda_KatastasiApodixeonAnalytika = 249,

    [PerigrafiEktipotikou("Ατομική ειδοποίηση μέσω πράξης")]
    Esoda_XK_AtomikiEidopoiisi_MePraxh = 208,

    [PerigrafiEktipotikou("Τρέχουσες Χρεώσεις Οφειλετών")]
    Esoda_TrexoysesXreoseis = 232,

    [PerigrafiEktipotikou("Λίστα Ταμειακών Διευκολύνσεων")]
    Esoda_TameiakesDiefkolinseisList = 243,

    [PerigrafiEktipotikou("Λίστα Τιμολογίων")]
    Promithies_Parastatika_ListaTimologion = 49,

    [PerigrafiEktipotikou("Βεβαίωση αμοιβών από επιχειρηματική δραστηριότητα")]
    Promithies_BebaioshAmivonEisodimaton = 184,

    [PerigrafiEktipotikou("Γραμμάτιο είσπραξης")]
    Esoda_GrammatioEispraxhs = 12,

    [PerigrafiEktipotikou("Οίκοθεν")]
    Oikothen = 201,

    [PerigrafiEktipotikou("Κατάσταση Οίκοθεν")]
    OikothenList = 209,

    [PerigrafiEktipotikou("Ατομική Ειδοποίηση Οφειλέτη")]
    AtokimikiEidopoiisiOfeileth = 204,

    [PerigrafiEktipotikou("Κινήσεις οφειλέτη ομαδ. κατά χρέωση")]
    Esoda_KiniseisOfeiletiByXreosi = 211,

    [PerigrafiEktipotikou("Παραστατικό εσόδου")]
    Esoda_Parastatiko = 231,

    /// <summary>
    /// Carries the same label as Esoda_Parastatiko, so the label alone does not identify a member.
    /// </summary>
    [PerigrafiEktipotikou("Παραστατικό εσόδου")]
    Esoda_Triplotipo = 17,

    [PerigrafiEktipotikou("Λίστα Παραστατικών Εσόδων")]
    Esoda_ParastatikaList = 244,

    [PerigrafiEktipotikou("Λίστα Παραστατικών Εσόδων με υπόλοιπα")]
    Esoda_ParastatikaMeYpoloipoList = 245,

    [PerigrafiEktipotikou("Αποτελέσματα αναζήτησης τριπλοτύπου")]
    Esoda_Triplotipo_AnazitisiTriplotipou = 220,

    [PerigrafiEktipotikou("Βεβαιώσεις περιόδου")]
    Esoda_Triplotipo_BebaioseisPeriodou = 221,

    [PerigrafiEktipotikou("Αποτελέσματα αναζήτησης γραμματίων")]
    Esoda_Grammatio_AnazitisiGrammatiou = 222,

    /// <summary>
    /// Ids 220 to 223 form a run of four result and period types.
    /// </summary>
    [PerigrafiEktipotikou("Εισπράξεις περιόδου")]
    Esoda_Grammatio_EisprakseisPeriodou = 223,

    /// <summary>
    /// The members below are named by the front end's screens and print services; their ids
    /// follow the highest one above.
    /// </summary>
    [PerigrafiEktipotikou("Κατάσταση οφειλομένων")]
    ReportRequestedOfeilomena = 250,

    [PerigrafiEktipotikou("Έκφραση ανάλυσης πολλών αποδείξεων")]
    EkfrasiAnalyshsPoluApodeixewnKatallhlothtas = 251,

    [PerigrafiEktipotikou("Οίκοθεν οφειλέτη")]
    OfeiletisOikothen = 252,

    /// <summary>
    /// This identifier is written in Greek capitals, unlike the others, so code that names it must
    /// use exactly those characters.
    /// </summary>
    [PerigrafiEktipotikou("Επιταγή είσπραξης πελάτη")]
    ΕΠΙΤΑΓΗ_ΕΙΣΠΡΑΞΗΣ_ΠΕΛΑΤΗ = 253
}
