/*
 * Holds optional search filters for DeltioEndodiakinisis lists. Every member is nullable or a
 * reference, so an unset criterion stays null. The class implements two criteria interfaces at
 * once, so one instance can be passed wherever either is expected.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class DeltiaEndodiakinisisSearchCriteria : IDeltiaEndodiakinisisSearchCriteria, IDeltiaApothikisCommonCriteria
    {
        public int? FromArithmos { get; set; }
        public DateTime? FromHmerominiaEkdosis { get; set; }
        public bool? HasSeiraCriterionSpecified { get; set; }
        public string Seira { get; set; }
        public int? ToArithmos { get; set; }
        public DateTime? ToHmerominiaEkdosis { get; set; }
        public int? EidosDeltiouApothikisId { get; set; }
    }
}
