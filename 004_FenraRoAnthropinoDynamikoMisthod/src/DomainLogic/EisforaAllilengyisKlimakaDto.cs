/*
 * One row keyed by Etos, with a PosoApo to PosoEos amount range and a Pososto, all stored as plain
 * decimals.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class EisforaAllilengyisKlimakaDto : EntityDto<int>
	{
		public int Etos { get; set; }
		public decimal PosoApo { get; set; }
		public decimal PosoEos { get; set; }
		public decimal Pososto { get; set; }
	}
}
