/*
 * Adds Anamorfoseis to the base entry and derives a read-only total.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KADapanon
{
    public class KaDapanonMeAnamorfosisResponseEntry : KaDapanonResponseEntry
    {
        public decimal Anamorfoseis { get; set; }

        /// <summary>
        /// Example: Proypologisthenta 1000 plus Anamorfoseis -200 gives 800.
        /// </summary>
        public decimal TelikaDiamorfothenta { get => Anamorfoseis + Proypologisthenta; }
    }
}
