/*
 * Describes one parameter: its TyposParametrouYpologismou kind, the Parametros string and its
 * Perigrafi text.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class TyposYpologismouAnalysiDto
	{
		public TyposParametrouYpologismou TyposParametrou { get; set; }
		public string Parametros { get; set; }
		public string Perigrafi { get; set; }
	}
}
