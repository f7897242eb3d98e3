/*
 * Adds ProigoumenoPoso and an AnadromikoErgazomenoYpologismosId to
 * YpologismenoStoicheioMisthodosiasExtendedDto.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoErgazomenosStoicheioExtendedDto : YpologismenoStoicheioMisthodosiasExtendedDto
    {
		public decimal ProigoumenoPoso { get; set; }
		public int AnadromikoErgazomenoYpologismosId { get; set; }
	}
}
