/*
 * Declares two enums, print options 0–5 and actions 0–3. Both have a member named
 * KiniseisOfeileth, with values 5 and 0, so casting between the enums mismatches them.
 */
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths
{
    public enum EktyposeisOfeilethEnum
    {
        AtomikiEidopoiisi = 0,
        AtomikiEidopoiisiOles = 1,
        AtomikiEidopoiisiMhBebaiomenes = 2,
        AtomikiEidopoiisiBebaiomenes = 3,
        TrexousesXreoseis = 4,
        KiniseisOfeileth = 5
    }
    public enum EnergeiesOfeilethEnum
    {
        KiniseisOfeileth = 0,
        EpanoypologismosOnlineSynalagon = 1,
        Diagrafi = 2,
        Apenergopoiisi = 3
    }
}
