/*
 * Document filters for third parties by year and AFM strings plus an optional contract id; the
 * internal subclass adds a numeric EtosId.
 */
namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesParastatikaSearchCritiria : ThirdPartiesSearchCritiria
    {
        
        public string? Etos { get; set; }
        
        public string? Afm { get; set; }

        public int? SumvasiId { get; set; }
    }

    public class ThirdPartiesParastatikaInternalSearchCritiria : ThirdPartiesParastatikaSearchCritiria
    {
        public int? EtosId { get; set; }
    }
}
