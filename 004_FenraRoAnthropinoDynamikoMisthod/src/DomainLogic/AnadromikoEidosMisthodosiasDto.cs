/*
 * Links one AnadromikoId to one EidosMisthodosiasId, with its own id from EntityDto<int>.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoEidosMisthodosiasDto : EntityDto<int>
    {
        public int AnadromikoId { get; set; }
        public int EidosMisthodosiasId { get; set; }
    }
}
