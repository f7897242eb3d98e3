/*
 * Payment-order filters for third parties, taking the year, ADA and AFM as strings; the internal
 * subclass adds a numeric EtosId.
 */
namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesEntalmataSearchCritiria: ThirdPartiesSearchCritiria
    {
        
        public string? Etos { get; set; }
        
        public string? ADA { get; set; }
        
        public string? Afm { get; set; }

    }

    public class ThirdPartiesEntalmataInternalSearchCritiria : ThirdPartiesEntalmataSearchCritiria
    {
        public int? EtosId { get; set; }
    }
}
