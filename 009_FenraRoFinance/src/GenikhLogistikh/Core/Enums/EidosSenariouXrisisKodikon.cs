/*
 * Lists the code-usage scenarios, each tagged through the SENARIO alias with the
 * TroposEyresisSxetikoyGenLog ways it allows for finding its code; ISenarioKodikouProviderFactory
 * takes one of these values to pick a provider. Every member lists SygkekrimenosKodikos (99,
 * labelled as the failure code) last, so that way is allowed in every scenario. Values run from 1
 * to 28 with 11 unused and no zero member, so default(EidosSenariouXrisisKodikon) and a cast of 11
 * both give unnamed values.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

using SENARIO = EpitrepomenoiTropoiEyreshsKodikouGenLogAttribute;

/// <summary>
/// Κατηγορίες Σεναρίων XrisisKodikon
/// </summary>
public enum EidosSenariouXrisisKodikon
{
    /// <summary>
    /// Promitheutes and DikaiouxosMisthodosias allow the same three ways: Synalasomenos,
    /// KatigoriaSynalasomenou, then SygkekrimenosKodikos.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.Synalasomenos, 
        TroposEyresisSxetikoyGenLog.KatigoriaSynalasomenou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    Promitheutes = 1,

    /// <summary>
    /// Krathseis is the only scenario that allows Krathsh; apart from it, only SygkekrimenosKodikos
    /// is allowed.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.Krathsh,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    Krathseis =2,

    /// <summary>
    /// Παραστατικό δαπανών
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.KAProypologismou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    ParastatikoDapanon =3,

    /// <summary>
    /// Same allowed ways as Promitheutes, but kept as a separate list, so a change to one does not
    /// carry over to the other.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.Synalasomenos,
        TroposEyresisSxetikoyGenLog.KatigoriaSynalasomenou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    DikaiouxosMisthodosias=4,

    /// <summary>
    /// Μισθοδοσία
    /// Επιλογή Συναλλασσόμενου και εντολής πληρωμής   or 
    /// μέσω Προτεινομένου Κωδικός βάσει αντιστοιχίσεων
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.KAProypologismou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    MisthodotikiKatastasi = 5,

    /// <summary>
    /// Τριπλότυπο βεβαίωσης
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.KAProypologismou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    TriplotipoBebaioshs = 6,    

    /// <summary>
    /// Γραμμάτιο εισπράξεις
    /// Φορολογικός κωδικός γραμματίων ή λογιστικό γραμμάτιο  
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.KAProypologismou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    EggrafiGrammatiouEispraksis = 7,

    /// <summary>
    /// Ταμείο εισπράξεις
    /// Τα ταμεία Έχουν ήδη και συγκεκριμένους λογαριαμσούς
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos, TroposEyresisSxetikoyGenLog.EidosAxiografouEispraksis,
        TroposEyresisSxetikoyGenLog.TroposEispraksis, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    TameioGrammatiouEispraksis = 8,

    /// <summary>
    /// Ταμείο πληρωμών
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos,
        TroposEyresisSxetikoyGenLog.EidosAxiografouExoflisis,
        TroposEyresisSxetikoyGenLog.TroposPliromis, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    TameioApodeixhsDapanon = 9,

    /// <summary>
    /// Αντισυμβαλλόμενος
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.KatigoriaOfeileti,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    Ofeiletis = 10,

    /// <summary>
    /// Φορολογικός κωδικός ειδών διαγραφής
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.KAProypologismou, TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    EggrafiDiagrafis = 12,

    /// <summary>
    /// Αντισυμβαλλόμενος Παραστατικών Τριπλοτύπου
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.KatigoriaOfeileti,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    OfeiletisTriplotipou = 13,

    /// <summary>
    /// Προμηθευτής Παραστατικών Δαπανών
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.KatigoriaOfeileti,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    OfeiletisGrammatiou = 14,

     /// <summary>
    /// Λίστα ΦΠΑ 
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.KatigoriaForou, 
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    ForosProionParastatikou = 15,

    /// <summary>
    /// Λίστα ΦΠΑ 
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.KatigoriaForou,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)] 
    ForosEggrafisTriplotipou = 16,

    /// <summary>
    /// Απόσυρση πάγιου (Σε περίπτωση μεταφοράς από πάγια, 
    /// ο κωδικός λογαριασμού πάγιου)
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)] 
    AposveseisPagiou = 17,

    /// <summary>
    /// Repeats the two ways of AposveseisPagiou: EpilegmenosKodikos, then SygkekrimenosKodikos.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]  
    AposvesthentaPagiou = 18,

    /// <summary>
    /// EpixorigisiPagiouXreosi allows EpilegmenosKodikos, while EpixorigisiPagiouPistosi below does
    /// not.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EpilegmenosKodikos,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    EpixorigisiPagiouXreosi = 19,

    /// <summary>
    /// The only scenario whose list holds nothing but SygkekrimenosKodikos, so no other way is
    /// allowed for it.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    EpixorigisiPagiouPistosi = 20,

    /// <summary>
    /// KatathesiSeTrapezikoLogaraismo, AnalipsiApoTrapezikoLogaraismo and
    /// ExoflisiEisprakteasEpitagis share one list: TrapezikosLogariasmos, then
    /// SygkekrimenosKodikos.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    KatathesiSeTrapezikoLogaraismo = 21,

    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    AnalipsiApoTrapezikoLogaraismo = 22,


    /// <summary>
    /// Uses TrapezikosLogariasmos where ExoflisiPliroteasEpitagis below uses
    /// EidosAxiografouExoflisis.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    ExoflisiEisprakteasEpitagis = 23,

    [SENARIO(TroposEyresisSxetikoyGenLog.EidosAxiografouExoflisis,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    ExoflisiPliroteasEpitagis = 24,


    /// <summary>
    /// Like TameioApodeixhsDapanon but without TroposPliromis; TameioEisprakteouAxiografou mirrors
    /// it with EidosAxiografouEispraksis.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos,
        TroposEyresisSxetikoyGenLog.EidosAxiografouExoflisis,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    TameioPliroteouAxiografou = 25,

    /// <summary>
    /// Shares EidosAxiografouExoflisis, then SygkekrimenosKodikos, with ExoflisiPliroteasEpitagis.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EidosAxiografouExoflisis,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    ExoflisiPliroteouAxiografou = 26,

    /// <summary>
    /// Like TameioGrammatiouEispraksis without TroposEispraksis.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.TrapezikosLogariasmos,
        TroposEyresisSxetikoyGenLog.EidosAxiografouEispraksis,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    TameioEisprakteouAxiografou  = 27, 

    /// <summary>
    /// Counterpart of ExoflisiPliroteouAxiografou, with EidosAxiografouEispraksis in place of
    /// EidosAxiografouExoflisis.
    /// </summary>
    [SENARIO(TroposEyresisSxetikoyGenLog.EidosAxiografouEispraksis,
        TroposEyresisSxetikoyGenLog.SygkekrimenosKodikos)]
    ExoflisiEisprakteouAxiografou = 28
}
