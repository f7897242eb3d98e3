/*
 * Document type codes for the statistical reports, numbered 701 to 711 with no gaps.
 */
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa
{
    public enum TiposEggrafou
    {
        /// <summary>
        /// The order differs from EidosStatistikouEetaaEnum (payroll is 7 there but 710 here), so
        /// mapping between the two must go member by member, not by offset.
        /// </summary>
        Statistika_Apologistika = 701,
        Statistika_IsozygioGenikouKatholikou = 702,
        Statistika_MitrooDesmefseon = 703,
        Statistika_StoixeiaEispraksisEsodon = 704,
        Statistika_MhniaiaStoixeiaProvider = 705,
        Statistika_StoixeiaEndokivernitikonSynallagon = 706,
        Statistika_EisroesEkroes = 707,
        Statistika_IntragovernTransactions_AnaForea = 708,
        Statistika_Prosopiko = 709,
        Statistika_Misthodosia = 710,
        Statistika_YpoloipaESA95 = 711
    }
}
