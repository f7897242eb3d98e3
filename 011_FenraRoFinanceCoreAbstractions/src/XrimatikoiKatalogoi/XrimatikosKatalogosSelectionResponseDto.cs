/*
 * Selection result: optional SelectedXkids, per-Ofeiletis groups in Data, and ProvlimatikaAfm
 * error rows; the two lists start empty, while SelectedXkids starts null.
 */
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosSelectionResponseDto : Response
	{
		public List<long>? SelectedXkids { get; set; }
		public List<XrimatikosKatalogosSelectionGroupPerOfeiletis> Data { get; set; } = new ();
		public List<XrimatikosKatalogosSelectionErrorDto> ProvlimatikaAfm { get; set; } = new ();
	}
}
