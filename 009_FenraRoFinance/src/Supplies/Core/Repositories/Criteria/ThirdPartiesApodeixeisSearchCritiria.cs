/*
 * Receipt filters for third parties: the public class takes the year and AFM as strings, and the
 * internal subclass adds a numeric EtosId.
 */
namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesApodeixeisSearchCritiria : ThirdPartiesSearchCritiria
    {

        public string? Etos { get; set; }
        
        public string? Afm { get; set; }
    }

    public class ThirdPartiesApodeixeisInternalSearchCritiria: ThirdPartiesApodeixeisSearchCritiria
    {
        public int? EtosId { get; set; }
    }
}
