/*
 * Extends YpologismosMisthodosiasErgazomenosBaseDto with a state and links to the Anadromiko and
 * its Ergazomenos entry. It also carries the linked calculation's description and date range, and
 * the calculated items.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosYpologismosDto : YpologismosMisthodosiasErgazomenosBaseDto
    {
		public KatastasiYpologismouArnadromikonErgazomenou Katastasi { get; set; }
		public int AnadromikoErgazomenosId { get; set; }
		/// <summary>
		/// Nullable, so a row may have no linked YpologismosMisthodosiasErgazomenos. The date
		/// fields below are non-nullable and hold DateTime's default unless set.
		/// </summary>
		public int? YpologismosMisthodosiasErgazomenosId { get; set; }
        public string YpologismosMisthodosiasPerigrafi { get; set; }
        public DateTime YpologismosMisthodosiasImerominiaApo { get; set; }
		public DateTime YpologismosMisthodosiasImerominiaEos { get; set; }

		public string AnadromikoPerigrafi { get; set; }
		public int AnadromikoId { get; set; }
		public bool MiXrisiStonYpologismo { get; set; }
		public TyposAnadromikon TyposAnadromikon { get; set; }
		public List<AnadromikoErgazomenosStoicheioExtendedDto> YpologismenaStoicheia { get; set; }

	}
}
