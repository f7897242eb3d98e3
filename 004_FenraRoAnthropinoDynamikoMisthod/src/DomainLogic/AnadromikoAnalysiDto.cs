/*
 * Bundles a state value with column descriptions and grouped row lists. Both lists start null, so
 * a consumer must set them before iterating.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoAnalysiDto
	{
		public KatastasiAnadromikouErgazomenou KatastasiAnadromikouErgazomenou { get; set; }
		public List<AnadromikoAnalysiColumnDto> Columns { get; set; }
		public List<AnadromikoErgazomenosGroupedStoicheiaListDto> Rows { get; set; }
	}
}
