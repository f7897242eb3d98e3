/*
 * Groups one row's date range, month, year, counts and links with a list of item amounts. From
 * that list it derives whether any amount differs from its ProigoumenoPoso.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class AnadromikoErgazomenosGroupedStoicheiaListDto
	{
		public int AnadromikoErgazomenosYpologismosId { get; set; }

		public int YpologismosMisthodosiasId { get; set; }

		public int YpologismosMisthodosiasErgazomenosId { get; set; }

		public string YpologismosMisthodosiasPerigrafi { get; set; }

		public int? ProigoumenoAnadromikoId { get; set; }

		public int? ProigoumenoAnadromikoErgazomenosId { get; set; }

		public string ProigoumenoAnadromikoPerigrafi { get; set; }

		public DateTime ImerominiaApo { get; set; }

		public DateTime ImerominiaEos { get; set; }

		public int Minas { get; set; }
		public int Etos { get; set; }
		public int PlithosStonIdioMina { get; set; }
		public int PlithosStonIdioMinaMeDiafora { get; set; }
		public TyposAnadromikon? TyposAnadromikon { get; set; }

		/// <summary>
		/// True when any item's Poso minus ProigoumenoPoso is nonzero, for example 120 against 100.
		/// An empty list gives false, and a null list makes Any throw ArgumentNullException.
		/// </summary>
		public bool HasDiafora => Stoicheia.Any(s => (s.Poso - s.ProigoumenoPoso) != 0);

		public List<AnadromikoErgazomenosGroupedStoicheioInfo> Stoicheia { get; set; }
	}
}
