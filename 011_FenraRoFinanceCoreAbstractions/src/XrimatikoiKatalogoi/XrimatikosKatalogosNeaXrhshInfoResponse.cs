/*
 * Response listing XrimatikosKatalogosNeaXrhshInfo pairs.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosNeaXrhshInfoResponse : Response
	{
		public XrimatikosKatalogosNeaXrhshInfoResponse()
		{
			this.XrimatikoiKatalogoi = new List<XrimatikosKatalogosNeaXrhshInfo>();
            // Starts as Success with an empty list, so an instance left untouched reports a
            // successful, empty result unless StatusCode is changed.
            base.StatusCode = MethodStatusCode.Success;
		}
		public ICollection<XrimatikosKatalogosNeaXrhshInfo> XrimatikoiKatalogoi { get; set; }
	}
}
