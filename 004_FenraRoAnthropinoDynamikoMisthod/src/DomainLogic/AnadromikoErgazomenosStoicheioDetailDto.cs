/*
 * Carries one calculated item's period, amounts, percentage, ImeresApousias and LeptaApousias
 * counts, calculation form and ids, plus a ProigoumenoPoso to set beside Poso.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosStoicheioDetailDto : EntityDto<int>
    {
		public DateTime ImerominiaApo { get; set; }

		public DateTime ImerominiaEos { get; set; }

		public string SynartisiTypouYpologismou { get; set; }

		public decimal PosoYpologismou { get; set; }

		public decimal Pososto { get; set; }

		public decimal Poso { get; set; }

		public int ImeresApousias { get; set; }

		public int LeptaApousias { get; set; }

		public EidikiFormaYpologismou? FormaYpologismou { get; set; }

		public string DedomenaEidikisFormasYpologismou { get; set; }

		public int ImerersEnergo { get; set; }

		public decimal PosoEpidotisisIka { get; set; }

		public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }

		/// <summary>
		/// Nullable, unlike EidosSymvasisStoicheioMisthodosiasId, so an item may lack this link
		/// while the other id is always an int, 0 if unset.
		/// </summary>
		public int? SymvasiStoicheioMisthodosiasId { get; set; }

		public int EidosSymvasisStoicheioMisthodosiasId { get; set; }

		public int? MisthologikoKlimakioId { get; set; }

		public int AnadromikoErgazomenosYpologismosId { get; set; }
		public decimal ProigoumenoPoso { get; set; }
	}
}
