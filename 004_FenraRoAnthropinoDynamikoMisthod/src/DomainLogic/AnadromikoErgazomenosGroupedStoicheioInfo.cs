/*
 * Holds one item's group type and four decimal amounts, each 0 until set.
 * AnadromikoErgazomenosGroupedStoicheiaListDto.HasDiafora compares Poso with ProigoumenoPoso
 * across these.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoErgazomenosGroupedStoicheioInfo
    {
		public int AnadromikoErgazomenoYpologismosId { get; set; }
		public int EidosSymvasisStoicheioMisthodosiasId { get; set; }
		public MisthodosiaApp.DataModel.TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
		public decimal Pososto { get; set; }
		public decimal Poso { get; set; }
		public decimal ProigoumenoPoso { get; set; }
		public decimal PosoYpologismou { get; set; }
	}
}
