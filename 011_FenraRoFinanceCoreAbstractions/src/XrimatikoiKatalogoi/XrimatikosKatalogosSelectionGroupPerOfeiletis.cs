/*
 * One group of selected entries for a single Ofeiletis: the entry ids, Ofeiletis identity fields
 * and nullable totals. The id list starts empty, so adding ids needs no null check, and nothing
 * here derives OfeilethsComputedAfm from OfeilethsAfm.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosSelectionGroupPerOfeiletis
	{
		public List<long> XrimatikosKatalogosEggrafesIds { get; set; } = new List<long>();
		public long? OfeiletisID { get; set; }
		public string? OfeilethsEponymia { get; set; }
		public string? OfeilethsAfm { get; set; }
		public string? OfeilethsComputedAfm { get; set; }
		public decimal? Poso { get; set; }
		public decimal? PosostoFPA { get; set; }
		public decimal? PosoFPA { get; set; }
		public decimal? SinolikoPoso { get; set; }
		public decimal? SinolikoPosoProsBebaiosi { get; set; }
		public int? EtosID { get; set; }
	}
}
