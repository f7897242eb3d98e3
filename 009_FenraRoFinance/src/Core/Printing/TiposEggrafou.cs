/*
 * Lists the kinds of printable documents as enum members, each tagged with a PerigrafiEktipotikou
 * attribute holding Greek text that describes the printout. Every value is set explicitly and not
 * in ascending order.
 */
using FenraRo.Core;
using FenraRo.Core.Abstractions;

namespace FenraRo.Finance.Core.Printing;

/// <summary>
/// Because every member has an explicit value, members can be reordered safely, but changing a
/// value changes which member a stored number maps to.
/// </summary>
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
    Esoda_KiniseisOfeiletiByXreosi = 211
     

}
