/*
 * Abstract base, extended by AnadromikaStoicheioEditDto and AnadromikaStoicheioViewDto. It
 * implements IStoicheioMisthodosias and adds names, a selection flag and two computed code labels.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public abstract class AnadromikaStoicheioBaseDto : IStoicheioMisthodosias
	{
		public bool IsSelected { get; set; }

		public MisthodosiaApp.DataModel.TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiouMisthodosias { get; set; }

		public string OmadaOnoma { get; set; }

		public int? OmadaKodikosTaldevel { get; set; }

		public string OmadasTyposPerigrafi { get; set; }

		public int? KodikosTaldevel { get; set; }

		public MisthodosiaApp.DataModel.EidikiFormaYpologismou? FormaYpologismou { get; set; }

		public string OmadaKodikosEmfanisis { get; set; }

		public string AAEmfanisis { get; set; }

		public string Syntomografia { get; set; }

		public string Onoma { get; set; }

		/// <summary>
		/// Appends the numeric code in a ΚΕ: suffix only when it has a value. For display code "A"
		/// and 3 it gives "A(ΚΕ:3)", and for null it gives just "A". CombinedStoicheioKodikos below
		/// does the same with AAEmfanisis and KodikosTaldevel.
		/// </summary>
		public string CombinedOmadaKodikos
        {
			get
            {
				return this.OmadaKodikosEmfanisis + (this.OmadaKodikosTaldevel.HasValue ? $"(ΚΕ:{this.OmadaKodikosTaldevel})" : "");
			}
        }

		public string CombinedStoicheioKodikos
		{
			get
			{
				return this.AAEmfanisis + (this.KodikosTaldevel.HasValue ? $"(ΚΕ:{this.KodikosTaldevel})" : "");
			}
		}
	}
}
