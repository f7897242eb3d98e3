/*
 * One dated row, from ImerominisApo to an optional ImerominisEos. It holds three integer year
 * values: EtosLixis, EtosLixisDeyterovathmias and EtosLixisMeSpoudes.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class EpidomaTeknonIlikiakaOriaDto : EntityDto<int>
	{
		public DateTime ImerominisApo { get; set; }
		public DateTime? ImerominisEos { get; set; }
		public int EtosLixis { get; set; }
		public int EtosLixisDeyterovathmias { get; set; }
		public int EtosLixisMeSpoudes { get; set; }
	}
}
