/*
 * Builds a fixed lookup table that maps each listed VasikoStoicheioYpologismouMisthodosias value
 * to an IStoicheioMisthodosias entry with a group type and two numeric codes. The entries are
 * private objects, created once when the static class is first used. Callers see them only through
 * the interface.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
	public static class VasikaStoicheiaYpologismouMisthodosiasDefinitions
	{

		/// <summary>
		/// Only the constructor fills values here, so FormaYpologismou, OmadaKodikosEmfanisis and
		/// AAEmfanisis stay null, and entries from the table have no display codes.
		/// </summary>
		private class StoicheioMistodosiasDto : IStoicheioMisthodosias
		{
            public StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias typos, int kodikosTaldevelOmada, int kodikosTaldevel)
            {
				this.TyposOmadasStoicheiouMisthodosias = typos;
                this.OmadaKodikosTaldevel = kodikosTaldevelOmada;
                this.KodikosTaldevel = kodikosTaldevel;
            }
            public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }
			public int? OmadaKodikosTaldevel { get; set; }
			public int? KodikosTaldevel { get; set; }
			public EidikiFormaYpologismou? FormaYpologismou { get; set; }
			public string OmadaKodikosEmfanisis { get; set; }
			public string AAEmfanisis { get; set; }
		}

		/// <summary>
		/// The table has eight keys. Only Apergia is of type Kratisi. Five keys share group code 1,
		/// with item codes 1, 5, 6, 7 and 46. Every caller shares this one instance, so an entry
		/// added or removed anywhere is seen everywhere. Reading a key that is not in the table
		/// with the indexer throws KeyNotFoundException.
		/// </summary>
		public static Dictionary<VasikoStoicheioYpologismouMisthodosias, IStoicheioMisthodosias> AllVasikaStoicheia = new Dictionary<VasikoStoicheioYpologismouMisthodosias, IStoicheioMisthodosias>
		{
			{ VasikoStoicheioYpologismouMisthodosias.VasikosMisthos, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 1, 1) },
			{ VasikoStoicheioYpologismouMisthodosias.OikogeneiakoEpidoma, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 2, 10) },
			{ VasikoStoicheioYpologismouMisthodosias.ProsopikiDiafora, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 6, 18) },
			{ VasikoStoicheioYpologismouMisthodosias.Apergia, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Kratisi, 42, 109) },
			{ VasikoStoicheioYpologismouMisthodosias.DoroPasxa, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 1, 5) },
			{ VasikoStoicheioYpologismouMisthodosias.EpidomaAdeias, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 1, 6) },
			{ VasikoStoicheioYpologismouMisthodosias.DoroChristougenon, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 1, 7) },
			{ VasikoStoicheioYpologismouMisthodosias.ApozimiosiAdeias, new StoicheioMistodosiasDto(TyposOmadasStoicheiouMisthodosias.Apodochi, 1, 46) },
		};
	}
	
}
