/*
 * Broader search filter for warehouse slips. It repeats every member of
 * DeltiaAnalosisSearchCriteria and so can stand in for it, and it also satisfies
 * IDeltiaApothikisSearchCriteria.
 */
using System;
using FenraRo.Finance.Core.Abstractions.Apothiki;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltiaApothikisSearchCriteria : IDeltiaApothikisSearchCriteria, IDeltiaAnalosisSearchCriteria, IDeltiaApothikisCommonCriteria
    {
        public DateTime? FromHmerominiaEkdosis { get; set; }
        public DateTime? ToHmerominiaEkdosis { get; set; }
        public int? SimeioAnalosisId { get; set; }
        public string Seira { get; set; }
        public bool? HasSeiraCriterionSpecified { get; set; }
        public int? FromArithmos { get; set; }
        public int? ToArithmos { get; set; }
        public int? EidosDeltiouApothikisId { get; set; }

        /// <summary>
        /// Four independent nullable flags. Nothing here stops several from being true at once, or
        /// all from being null.
        /// </summary>
        public bool? IsAnalosis { get; set; }
        public bool? IsExagogis { get; set; }
        public bool? IsEisagogis { get; set; }
        public bool? IsEndodiakinisis { get; set; }
    }
}
