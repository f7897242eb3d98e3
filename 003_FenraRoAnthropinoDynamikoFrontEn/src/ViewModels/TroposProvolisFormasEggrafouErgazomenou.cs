/*
 * Display modes for an employee document form. The values run from 1 to 7, so the default 0
 * matches no member.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public enum TroposProvolisFormasEggrafouErgazomenou : int
{
    PlirisProvoli = 1,
    MiniProvoli = 2,
    MiniProvoliMeEidos = 3,
    ProvoliMeDiadikasiaProskomisis = 4,
    PlirisProvoliMeStiliErgazomenou = 5,
    MiniProvoliMeEidosDisabled = 6,
    MiniProvoliMeEidosKaiEnergiesDisabled = 7,
}
