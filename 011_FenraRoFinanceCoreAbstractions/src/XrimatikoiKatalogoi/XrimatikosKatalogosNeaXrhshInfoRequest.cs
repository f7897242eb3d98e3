/*
 * Request holding a collection of long ids named XkIds.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosNeaXrhshInfoRequest
	{
		public ICollection<long> XkIds { get; set; }
	}
}
