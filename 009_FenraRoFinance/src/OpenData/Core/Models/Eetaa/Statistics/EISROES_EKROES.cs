/*
 * Holds a list of EISROH_EKROH rows that starts empty, so items can be added at once.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    public class EISROES_EKROES
    {
        public IList<EISROH_EKROH> Transactions { get; set; } = new List<EISROH_EKROH>();
    }
}
