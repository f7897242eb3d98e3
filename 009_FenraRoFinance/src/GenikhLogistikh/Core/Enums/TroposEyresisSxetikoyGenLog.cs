/*
 * Lists the ways a related code can be found, each tagged through the GEN alias with a Greek
 * display label; EidosSenariouXrisisKodikon records which of these ways each scenario allows.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

using GEN = PerigrafiTropouEyresisKodikouGenLogAttribute;

public enum TroposEyresisSxetikoyGenLog
{
    [GEN("Άγνωστο")]
    Unknown = 0,

    [GEN("Κατηγορία συναλλασσομένου")]
    KatigoriaSynalasomenou = 1,
    [GEN("Συναλλασσόμενος")]
    Synalasomenos = 2,
    [GEN("Καρτέλα κράτησησς")]
    Krathsh = 3,
    [GEN("Προτεινόμενος κωδικός βάσει αντιστοιχίσεων")]
    KAProypologismou = 4,
    [GEN("Τρόπος είσπραξης")]
    TroposEispraksis = 5,
    [GEN("Τρόπος πληρωμής")]
    TroposPliromis = 6,
    /// <summary>
    /// EidosAxiografouEispraksis and EidosAxiografouExoflisis carry the same label, so code that
    /// maps labels back to members cannot tell them apart.
    /// </summary>
    [GEN("Είδος αξιογράφου")]
    EidosAxiografouEispraksis = 7,
    [GEN("Είδος αξιογράφου")]
    EidosAxiografouExoflisis = 8,

    [GEN("Τραπεζικός λογαριασμός")]
    TrapezikosLogariasmos = 9,
    [GEN("Κατηγορία οφειλέτη")]
    KatigoriaOfeileti = 10,
    [GEN("Καρτέλα οφειλέτη")]
    Ofeiletis = 11,
    [GEN("Κατηγορία φόρου")]
    KatigoriaForou = 12,
    [GEN("Επιλεγμένος κωδικός")]
    EpilegmenosKodikos = 13,
    [GEN("Κωδικός αποτυχίας")]
    SygkekrimenosKodikos = 99
}
