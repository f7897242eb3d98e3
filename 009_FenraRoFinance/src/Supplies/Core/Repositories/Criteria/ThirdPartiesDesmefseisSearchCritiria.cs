/*
 * Commitment filters for third parties: the public class takes the year, ADA, AFM and KA as
 * strings, and the internal subclass adds numeric EtosId and KAId next to them.
 */
namespace FenraRo.Finance.Supplies.Core.Repositories.Criteria
{
    public class ThirdPartiesDesmefseisSearchCritiria : ThirdPartiesSearchCritiria
    {
        
        public string? Etos { get; set; }
        
        public string? ADA { get; set; }
        
        public string? Afm { get; set; }
        
        public string? KA { get; set; }
    }

    public class ThirdPartiesDesmefseisInternalSearchCritiria : ThirdPartiesDesmefseisSearchCritiria
    {
        public int? EtosId { get; set; }
        /// <summary>
        /// An int here, while EadDetails stores KAID as a long.
        /// </summary>
        public int? KAId { get; set; }
    }
}
