/*
 * Summarises one Anadromiko and Ergazomenos pair with state, type, counts and decimal totals, plus
 * a computed SynoloPliroteo.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoErgazomenosGroupedSynolaListDto : EntityDto<int>
	{
		public int AnadromikoId { get; set; }
		public int ErgazomenosId { get; set; }
		public KatastasiAnadromikouErgazomenou Katastasi { get; set; }
		public TyposAnadromikon TyposAnadromikon { get; set; }
		public string AnadromikoPerigrafi { get; set; }
		public int SynoloSxetikonPliromon { get; set; }
		public decimal SynolikoPosoDosisApodochon { get; set; }
		public decimal PliromenoPoso { get; set; }

		public decimal SynolaApodoxwn { get; set; }

		public decimal SynolaErgodotikwnEisforwn { get; set; }

		public decimal SynolaKratisewn { get; set; }

		/// <summary>
		/// Only SynolaKratisewn is subtracted, so 1000 and 200 give 800. SynolaErgodotikwnEisforwn
		/// never enters the result.
		/// </summary>
		public decimal SynoloPliroteo => SynolaApodoxwn - SynolaKratisewn;
	}
}
