using System;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    /// <summary>
    /// Implements ISimvasiSearchCriteria with optional ranges for start date, signature date and
    /// AA, plus optional contractor and offer ids, so any subset may be set.
    /// </summary>
    public class SimvasiSearchCriteria: ISimvasiSearchCriteria
    {
        public DateTime? FromHmerominiaEnarxis { get; set; }
        public DateTime? ToHmerominiaEnarxis { get; set; }
        public DateTime? FromHmerominiaYpografis { get; set; }
        public DateTime? ToHmerominiaYpografis { get; set; }
        public int? FromAA { get; set; }
        public int? ToAA { get; set; }
        public int? SynalasomenosId { get; set; }
        public int? ProsforaId { get; set; }
        

    }
}
