/*
 * Adds names, codes, counts and decimal totals to AnadromikoErgazomenosDto, along with a computed
 * SynoloPliroteo.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosListDto : AnadromikoErgazomenosDto
    {
		public string AnadromikoPerigrafi { get; set; }
		public string Kodikos { get; set; }
		public string Afm { get; set; }
		public string Eponimo { get; set; }
		public string Onoma { get; set; }
		public string OnomaPatros { get; set; }
		public int SynoloSxetikonYpologismenonMisthodosion { get; set; }
		public int EpilegmenoiSxetikoiYpologismenoiMisthodosion { get; set; }
		public decimal SynolikoPosoDosis { get; set; }
		public decimal PliromenoPoso { get; set; }
		public decimal SynolaApodoxwn { get; set; }
		public decimal SynolaErgodotikwnEisforwn { get; set; }
		public decimal SynolaKratisewn { get; set; }
		public decimal SynolaForwn { get; set; }
		/// <summary>
		/// Unlike AnadromikoErgazomenosGroupedSynolaListDto, this also subtracts SynolaForwn, so
		/// 1000 - 200 - 50 gives 750. SynolaErgodotikwnEisforwn is left out.
		/// </summary>
		public decimal SynoloPliroteo => (SynolaApodoxwn - SynolaKratisewn - SynolaForwn);
	}
}
