/*
 * Search filter for one kind of slip. It offers date and number ranges, a series string, a
 * SimeioAnalosisId and a slip-type id, and satisfies two criteria interfaces. Each member is
 * nullable, so any of them can be left unset.
 */
using System;
using FenraRo.Finance.Core.Abstractions.Apothiki;

namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltiaAnalosisSearchCriteria : IDeltiaAnalosisSearchCriteria, IDeltiaApothikisCommonCriteria
    {
        public DateTime? FromHmerominiaEkdosis { get; set; }
        public DateTime? ToHmerominiaEkdosis { get; set; }
        public int? SimeioAnalosisId { get; set; }
        public string Seira { get; set; }
        /// <summary>
        /// A separate nullable flag beside Seira. Nothing here sets it from whether Seira has a
        /// value.
        /// </summary>
        public bool? HasSeiraCriterionSpecified { get; set; }
        public int? FromArithmos { get; set; }
        public int? ToArithmos { get; set; }
        public int? EidosDeltiouApothikisId { get; set; }
    }
}
