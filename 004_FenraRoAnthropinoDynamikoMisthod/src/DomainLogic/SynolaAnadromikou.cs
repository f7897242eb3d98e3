/*
 * Holds four decimal totals. Pliroteo subtracts Kratiseis and Foroi from Apodoxes, for example
 * 1000 - 200 - 50 = 750, and leaves out Eisfores.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class SynolaAnadromikou
    {
		public decimal Apodoxes { get; set; }
		public decimal Eisfores { get; set; }
		public decimal Kratiseis { get; set; }
		public decimal Foroi { get; set; }
		public decimal Pliroteo => (this.Apodoxes - this.Kratiseis - this.Foroi);
	}
}
