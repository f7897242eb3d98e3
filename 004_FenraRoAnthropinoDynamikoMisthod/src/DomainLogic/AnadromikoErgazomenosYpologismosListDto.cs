/*
 * Adds a state, a type, linked ids, a MiXrisiStonYpologismo flag and an error string to
 * YpologismosMisthodosiasErgazomenosListDto.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosYpologismosListDto : YpologismosMisthodosiasErgazomenosListDto
    {
		public KatastasiYpologismouArnadromikonErgazomenou Katastasi { get; set; }
		public TyposAnadromikon TyposAnadromikon { get; set; }
		public int AnadromikoErgazomenosErgazomenosId { get; set; }
		public int AnadromikoErgazomenosAnadromikoId { get; set; }
		/// <summary>
		/// Nullable, so rows without a linked YpologismosMisthodosiasErgazomenos still fit.
		/// </summary>
		public int? YpologismosMisthodosiasErgazomenosId { get; set; }
		public bool MiXrisiStonYpologismo { get; set; }
		public string AnadromikoErgazomenosSfalma { get; set; }
	};
}
