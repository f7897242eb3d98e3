/*
 * Filter fields shared by the warehouse criteria interfaces: number and issue-date ranges given as
 * From and To, a Seira with its flag, and a slip kind id.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Apothiki;

public interface IDeltiaApothikisCommonCriteria
{
    int? FromArithmos { get; set; }
    DateTime? FromHmerominiaEkdosis { get; set; }
    bool? HasSeiraCriterionSpecified { get; set; }
    string Seira { get; set; }
    int? ToArithmos { get; set; }
    DateTime? ToHmerominiaEkdosis { get; set; }
    int? EidosDeltiouApothikisId { get; set; }
}
