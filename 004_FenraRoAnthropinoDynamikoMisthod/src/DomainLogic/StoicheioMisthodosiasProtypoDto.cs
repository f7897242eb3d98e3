using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

/// <summary>
/// Same format as the CombinedOmadaKodikos and CombinedStoicheioKodikos properties, for code
/// holding only an IStoicheioMisthodosias. A null receiver throws when its members are read.
/// </summary>
public static class IStoicheioMisthodosiasExtentions
{
    /// <summary>
    /// For example, "Α" with code 12 gives "Α(ΚΕ:12)", and a null code gives just "Α". A null
    /// display code reads as empty.
    /// </summary>
    public static string CombinedOmadaKodikos(this IStoicheioMisthodosias iStoicheioMisthodosias) => 
        iStoicheioMisthodosias.OmadaKodikosEmfanisis + (iStoicheioMisthodosias.OmadaKodikosTaldevel != null ? $"(ΚΕ:{iStoicheioMisthodosias.OmadaKodikosTaldevel})" : "");
    
    public static string CombinedStoicheioKodikos(this IStoicheioMisthodosias iStoicheioMisthodosias) => 
        iStoicheioMisthodosias.AAEmfanisis + (iStoicheioMisthodosias.KodikosTaldevel != null ? $"(ΚΕ:{iStoicheioMisthodosias.KodikosTaldevel})" : "" );
}

/// <summary>
/// The a/a, Syntomografia and group codes here feed the combined code strings below.
/// </summary>
public class StoicheioMisthodosiasProtypoDto : EntityDto<int>, IStoicheioMisthodosias
{
    public int? KodikosTaldevel { get; set; }
    /// <summary>
    /// Το a/a του στοιχείου μισθοδοσίας. Σημαντικό για αναφορές π.χ. (Α33) Καθαρές αποδοχές
    /// </summary>
    public string AAEmfanisis { get; set; }
    /// <summary>
    /// Από αυτό το πεδίο προκύπτει το όνομα στο στοιχείο μισθοδοσίας π.χ. Καθαρές αποδοχές
    /// </summary>
    public string? Syntomografia { get; set; }
    /// <summary>
    /// Το συγκεκριμένο πεδίο υποστηρίζει το + και το - για συγκεκριμένους κωδικούς που διεπαφικά απαιτείται μεγαλύτερο πάνελ. Π.χ. 085.14
    /// </summary>
    public string Onoma { get; set; }
    /// <summary>
    /// Κατασκευάζεται ως a/a + a/a όμαδας π.χ. (Α33) Καθαρές αποδοχές + 085.14 Μεταφορικά αποζημίωσης 7% για τη ζώνη εμφάνισης του form
    /// </summary>
    public string? SchetikaStoicheia { get; set; }
    /// <summary>
    /// Όταν δεν περνά στην αποδοχή της ΑΠΔ
    /// </summary>
    public bool DenPaeiApd { get; set; } = false;

    public bool EpitrepetaiDiamorfosiAnaSymvasi { get; set; }
    public EidikiFormaYpologismou? FormaYpologismou { get; set; }
        
    /// <summary>
    /// Non-nullable, so an unset group id reads as 0.
    /// </summary>
    public int OmadaStoicheiouMisthodosiasId { get; set; }
    public string OmadaOnoma { get; set; }
    
    public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
    public string OmadasTyposPerigrafi { get; set; }
    
    /// <summary>
    /// <inheritdoc cref="StoicheioMisthodosiasOmada.KodikosEmfanisis"/>
    /// </summary>
    public string OmadaKodikosEmfanisis { get; set; }

    public int? OmadaKodikosTaldevel { get; set; }
    
    
    /// <summary>
    /// Never null, because string concatenation treats a null OmadaKodikosEmfanisis as empty.
    /// </summary>
    public string CombinedOmadaKodikos =>  OmadaKodikosEmfanisis + (OmadaKodikosTaldevel != null ? $"(ΚΕ:{OmadaKodikosTaldevel})" : "");
    /// <summary>
    /// For example, "33" with code 85 gives "33(ΚΕ:85)", and a null code gives "33".
    /// </summary>
    public string CombinedStoicheioKodikos => AAEmfanisis + (KodikosTaldevel != null ? $"(ΚΕ:{KodikosTaldevel})" :"" );
    
    /// <summary>
    /// Ο κωδικός https://www.e-raithra.gov.gr/web/guest/ika-paket
    /// </summary>
    public string? IkaPaketoKalypsisKodikos { get; set; }
    /// <summary>
    /// Από το lookup https://www.e-raithra.gov.gr/web/guest/ika-paket
    /// </summary>
    public string? IkaPaketoKalypsisPerigrafi { get; set; }
    /// <summary>
    /// Όταν απαιτείται να συμπληρωθεί το πεδίο "Coverage or assistance category ASF" = 4 (Proniakes eisfores) .
    /// </summary>
    public bool ApaiteiKatigoriaAsfalistikonEisforonPronoias { get; set; } = false;

    /// <summary>
    /// Όταν απαιτείται να συμπληρωθεί το πεδίο "Coverage or assistance category ASF" = 2 (Eπικουρικής ασφάλισης).
    /// </summary>
    public bool ApaiteiKatigoriaAsfalistikonEisforonEpikourikis { get; set; } = false;

    
    /// <summary>
    /// Not initialised, unlike the flags above. It is null until set, so readers need a null check.
    /// </summary>
    public List<StoicheioMisthodosiasIstorikoDto> IstorikoStoicheiou { get; set; }
}
