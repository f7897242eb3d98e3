/*
 * Two Response types: one carries a single XrimatikosKatalogosDto, the other a list of them;
 * neither initialises its payload, so both start null.
 */
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosResponse : Response
	{
		public XrimatikosKatalogosDto XrimatikosKatalogos { get; set; }
	}

	public class XrimatikoiKatalogoiResponse : Response
	{
		public IList<XrimatikosKatalogosDto> XrimatikoiKatalogoi { get; set; }
	}
}
