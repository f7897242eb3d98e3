/*
 * Holds two independent boolean settings, each false unless set.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
	public class MisthodosiaOptions
	{
		public bool EpireazounTaParastatikaToKleidomaTonMisthodosion { get; set; }
		public bool AutomatiEnimerosiProtypisVasis { get; set; }
	}
}
