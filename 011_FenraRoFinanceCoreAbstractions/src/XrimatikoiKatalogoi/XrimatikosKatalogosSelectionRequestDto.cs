/*
 * Selection request pairing the filter settings with XrimatikosKatalogosListDto rows; both start
 * as new instances, not null.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosSelectionRequestDto
	{
		public XrimatikosKatalogosSelectionFiltersDto Filters { get; set; } = new XrimatikosKatalogosSelectionFiltersDto();
		public List<XrimatikosKatalogosListDto> XrimatikoiKatalogoi { get; set; } = new List<XrimatikosKatalogosListDto>();
	}
}
