/*
 * Kinds of statistical report; values 1 to 8 are consecutive, while 101 to 103 form a separate
 * range.
 */
namespace FenraRo.Finance.OpenData.Core.Models.Eetaa
{
    public enum EidosStatistikouEetaaEnum
    {
        AccountsBalance = 1,

        AccountsReview = 2,

        BoundsRecord = 3,

        IncomesCollection = 4,

        StatsData = 5,

        IntragovernTransactions = 6,

        Misthodosia = 7,

        Prosopiko = 8,

        EisroesEkroes = 101,

        IntragovernTransactions_AnaForea = 102,

        YpoloipaESA95 = 103,
    }
}
