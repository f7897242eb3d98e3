/*
 * Carries an id and a TyposAnadromikon value used as a request filter.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikaRequestDto
    {
		public int AnadromikoErgazomenosId { get; set; }
		public TyposAnadromikon TyposAnadromikonFilter { get; set; }
	}
}
