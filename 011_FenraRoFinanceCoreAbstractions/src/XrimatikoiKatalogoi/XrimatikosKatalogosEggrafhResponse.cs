/*
 * Response carrying one XrimatikosKatalogosEggrafhDto, null until set, besides the shared Response
 * fields.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosEggrafhResponse : Response
	{
		public XrimatikosKatalogosEggrafhDto Eggrafh { get; set; }

	}
}
