/*
 * Paged filter for third-party supplier lookups that adds only an optional AFM.
 */
using FenraRo.Finance.Core.Abstractions;

namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesPromitheftesSearchCritiria : PagingDto
    {
        
        public string? Afm { get; set; }
    }
}
