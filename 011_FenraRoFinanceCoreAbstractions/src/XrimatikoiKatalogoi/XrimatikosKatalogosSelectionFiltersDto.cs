/*
 * Filter settings for selecting catalogue entries. The amount, date and Eponimia bounds are
 * nullable, while the four bool switches default to false, false, true and true, so a fresh
 * instance already has MonoLixiprothesmes and MonoVevaiomenes turned on.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosSelectionFiltersDto
	{
		public decimal? PosoOfeilisApo { get; set; }
		public decimal? PosoOfeilisEos { get; set; }
		public decimal? SunolikoPosoOfeilisApo { get; set; }
		public decimal? SunolikoPosoOfeilisEos { get; set; }
		public DateTime? HmerominiaLixhsApo { get; set; }
		public DateTime? HmerominiaLixhsEos { get; set; }
		public string? OfeiletisEponimiaApo { get; set; }
		public string? OfeiletisEponimiaEos { get; set; }
		public bool MeProsafksiseis { get; set; } = false;
		public bool SeDiakanonismo { get; set; } = false;
		public bool MonoLixiprothesmes { get; set; } = true;
		public bool MonoVevaiomenes { get; set; } = true;
	}
}
