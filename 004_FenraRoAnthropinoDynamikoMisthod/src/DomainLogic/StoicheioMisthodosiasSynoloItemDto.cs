/*
 * One total line, with OmadaMisthodosias, Kodikos and Perigrafi as strings and a decimal Poso.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class StoicheioMisthodosiasSynoloItemDto
	{
		public string OmadaMisthodosias { get; set; }
		public string Kodikos { get; set; }
		public string Perigrafi { get; set; }
		public decimal Poso { get; set; }
	}
}
