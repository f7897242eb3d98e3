/*
 * Every member is nullable, so an implementer receives a set of optional From/To bounds on AA and
 * two dates, plus two optional ids.
 */
namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria;

public interface ISimvasiSearchCriteria {
    int? FromAA { get; set; }
    DateTime? FromHmerominiaEnarxis { get; set; }
    DateTime? FromHmerominiaYpografis { get; set; }
    int? ToAA { get; set; }
    DateTime? ToHmerominiaEnarxis { get; set; }
    DateTime? ToHmerominiaYpografis { get; set; }
    int? SynalasomenosId { get; set; }
    int? ProsforaId { get; set; }
}
