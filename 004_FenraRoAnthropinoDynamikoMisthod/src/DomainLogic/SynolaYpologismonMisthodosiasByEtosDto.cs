/*
 * Yearly totals. SynoloPliroteo is worked out on each read as SynolaApodoxwn minus Kratiseon,
 * Daneion, Foron and PosoProkatavolon, and SynolaEisforon is left out. For example, 1000 − 100 −
 * 50 − 150 − 200 = 500.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class SynolaYpologismonMisthodosiasByEtosDto
{
	public decimal SynolaApodoxwn { get; set; }
	public decimal SynolaEisforon { get; set; }
	public decimal SynolaKratiseon { get; set; }
	public decimal SynolaDaneion { get; set; }
	public decimal SynolaForon { get; set; }
	public decimal PosoProkatavolon { get; set; }
	public decimal SynoloPliroteo => SynolaApodoxwn - SynolaKratiseon - SynolaDaneion - SynolaForon - PosoProkatavolon;
}
