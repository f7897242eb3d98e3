/*
 * Base record for an Anadromiko with description, type, states and a date range, extended by
 * AnadromikoDetailDto.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoListDto : EntityDto<int>
    {
		public string Perigrafi { get; set; }
		public int? EtosAnaforasFmy { get; set; }
		public AnthropinoDynamiko.MisthodosiaApp.DataModel.TroposYpologismouKratiseon? TroposYpologismouKratiseon { get; set; }
		public AnthropinoDynamiko.MisthodosiaApp.DataModel.KatastasiYpologismouMisthodosias KatastasiYpologismou { get; set; }
        public KatastasiYpologismouAnadromikou? KatastasiAnadromikou { get; set; }
        public TyposAnadromikon Typos { get; set; }
        public bool ChirokinitoAnadromiko { get; set; }
        /// <summary>
        /// Both dates default to the local clock at construction and are read separately, so they
        /// carry a time part and may differ by a few ticks.
        /// </summary>
        public DateTime ImerominiaApo { get; set; } = DateTime.Now;
		public DateTime ImerominiaEos { get; set; } = DateTime.Now;
	}
}
