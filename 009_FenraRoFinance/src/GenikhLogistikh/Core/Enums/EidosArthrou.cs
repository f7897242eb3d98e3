namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

/// <summary>
/// Κατηγορίες Εγγραφών
/// </summary>
public enum EidosArthrou
{
    /// <summary>
    /// Zero, the default. It has no source attribute.
    /// </summary>
    UnKnown = 0,

    /// <summary>
    /// Each kind is tied to its source through ArthroSourceAttribute, and several kinds can share
    /// one source.
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.Triplotipo)]
    Triplotipo = 1,

    [ArthroSourceAttribute(ArthroSource.Diagrafi)]
    Diagrafi = 2,

    [ArthroSourceAttribute(ArthroSource.Grammatio)]
    Grammatio = 3,

    [ArthroSourceAttribute(ArthroSource.ParastatikoDapanon)]
    ParastatikoDapanon = 4,

    [ArthroSourceAttribute(ArthroSource.MisthodotikiKatastasi)]
    MisthodotikiKatastasi = 5,

    /// <summary>
    /// Στην περίπτωση της εξόφλησης του Παραστατικού καταγράφονται 
    /// εγγραφές Passive ΓΛ για καταχώριση των αποδείξειων δαπανών 
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.ApodeixhDapanon)]
    ExoflisiParastatikon = 6,

    /// <summary>
    /// Στην περίπτωση πληρωμής τιμολογίου μισθοδοσίας εναρκτηρίου κεφαλαίου
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.ApodeixhDapanon)]
    ExoflisiMisthodotikis = 7,

    /// <summary>
    /// Στην περίπτωση απόδοσης κρατήσεων εφαρμόζεται αυτή η εγγραφή
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.ApodeixhDapanon)]
    ApodosiKrathseon = 8,

    /// <summary>
    /// Στην περίπτωση της εξόφλησης του διπλότυπου κάνουμε αυτή την εγγραφή
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.DiplotipoEforias)]
    ExologistikiTaktopoiisiKrathseon = 9,

    /// <summary>
    /// Στην περίπτωση της εξόφλησης του Παραστατικού κάνουμε 
    /// εγγραφές ενεργητικού Passive ΓΛ για τον τρόπο είσπραξης
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.Grammatio)]
    EisprakteesEpitages = 10,

    /// <summary>
    /// Στην περίπτωση της εξόφλησης του Παραστατικού κάνουμε 
    /// εγγραφές παθητικού Passive ΓΛ για τον τρόπο πληρωμών
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.ApodeixhDapanon)]
    [ArthroSourceAttribute(ArthroSource.PliroteaEpitagi, IsDefault = false)]
    PliroteesEpitages = 11,

    /// <summary>
    /// Στην περίπτωση απόσυρσης πάγιου
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.Pagio)]
    AposvesiPagiou = 12,

    /// <summary>
    /// Στην περίπτωση απόσυρσης πάγιου που προέρχεται απο παραστατικό
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.Pagio)]
    AposvesiEpixorigisis = 13,

    /// <summary>
    /// Στην περίπτωση εσωτερικής μεταφοράς λογαριασμών
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.KinisiTrapLog)]
    MetaforaPosoTrapLog = 14,

    /// <summary>
    /// These kinds have no ArthroSourceAttribute, so they map to no source.
    /// </summary>
    ExoflisiPliroteouAxiografou = 15,
    ExoflisiEisprakteouuAxiografou = 16,

    /// <summary>
    /// Στην περίπτωση εγγραφής απογραφής εναρξης 
    /// </summary>
    ApografiEnarxis = 20,

    /// <summary>
    /// Declared last but holds the value 17. Values here are not in declaration order, and 18 and
    /// 19 are unused.
    /// </summary>
    [ArthroSourceAttribute(ArthroSource.Diagrafi)]
    AkyromeniDiagrafi =17
}
