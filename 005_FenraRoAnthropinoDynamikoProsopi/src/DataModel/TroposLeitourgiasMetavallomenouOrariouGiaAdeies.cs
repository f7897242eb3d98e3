/*
 * How a variable schedule counts days for leave: a Monday to Friday week, which is the default at
 * 0, or the defined shifts.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum TroposLeitourgiasMetavallomenouOrariouGiaAdeies
    {
        [Description("Πενθήμερο (Δευτέρα- Παρασκευή)")]
        Penthimero = 0,
        [Description("Από καθορισμένες βάρδιες")]
        ApoKathorismenesVardies = 1
    }
}
