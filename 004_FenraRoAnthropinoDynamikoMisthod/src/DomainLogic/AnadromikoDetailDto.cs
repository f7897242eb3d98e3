/*
 * Extends AnadromikoListDto with an ErgodotisId, boolean options, text fields and a list of
 * AnadromikoEidosMisthodosiasDto links; the list starts null.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoDetailDto : AnadromikoListDto
    {
		public int ErgodotisId { get; set; }
		public bool AnazitisiSimvaseonMeVasiTisImerominiesTouAnadromikou { get; set; }
		/// <summary>
		/// Starts as the two-character code "09" on each new instance unless a caller or
		/// deserializer sets it.
		/// </summary>
		public string TyposApodochonApdGiaThetikaPosaKodikos { get; set; } = "09";
		public bool AnalogiaDiaforasPosouStinEnarxiLixiTouYpologismou { get; set; }
		public string Scholia { get; set; }
		public string Sfalmata { get; set; }
		/// <summary>
		/// Nullable, so no value means no id was chosen.
		/// </summary>
		public int? EidosMisthodosiasIdGiaEisagogiStoicheion { get; set; }
		public string EidosSymvasis { get; set; }
		public string EidosApasxolisis { get; set; }
		public string EidosErgazomenou { get; set; }
		public string OmadesMisthodosias { get; set; }
		public string Organogrammata { get; set; }
		public string OrganogrammaMonades { get; set; }
		public bool OrganogrammaMeYpagomenesMonades { get; set; }
		public string OrganogrammaErgazomenoi { get; set; }
		public List<AnadromikoEidosMisthodosiasDto> EidiMisthodosias { get; set; }
	}
}
