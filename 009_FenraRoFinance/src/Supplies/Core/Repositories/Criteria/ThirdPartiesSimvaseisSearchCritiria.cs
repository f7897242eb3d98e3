/*
 * Paged third-party contract filter by AFM, ADAM and AA; it extends PagingDto directly, so it has
 * no date range.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesSimvaseisSearchCritiria : PagingDto
    {
        public string? Afm { get; set; }
        public string? ADAM { get; set; }
        public int? AA { get; set; }
    }

}
