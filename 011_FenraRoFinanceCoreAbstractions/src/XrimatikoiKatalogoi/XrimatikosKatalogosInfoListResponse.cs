/*
 * Response listing XrimatikosKatalogosInfoDto items; the constructor starts with an empty list, so
 * callers can enumerate a fresh instance without a null check.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosInfoListResponse : Response
	{
		public XrimatikosKatalogosInfoListResponse()
        {
			this.XrimatikoiKatalogoiInfo = new List<XrimatikosKatalogosInfoDto>();
		}
        public IEnumerable<XrimatikosKatalogosInfoDto> XrimatikoiKatalogoiInfo { get; set; }
	}
}
