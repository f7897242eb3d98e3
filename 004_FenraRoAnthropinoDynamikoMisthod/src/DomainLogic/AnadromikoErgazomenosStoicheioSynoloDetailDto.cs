/*
 * Adds a group type, display codes and a short name to the base total, with the same two ΚΕ: label
 * properties as AnadromikaStoicheioBaseDto.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosStoicheioSynoloDetailDto : AnadromikoErgazomenosStoicheioSynoloDto
    {
		/// <summary>
		/// Nullable here, unlike in the base item DTO, so a total may carry no group type.
		/// </summary>
		public MisthodosiaApp.DataModel.TyposOmadasStoicheiouMisthodosias? TyposOmadasStoicheiouMisthodosias { get; set; }
		public string OmadasTyposPerigrafi { get; set; }
		public int? OmadaKodikosTaldevel { get; set; }

		public string OmadaKodikosEmfanisis { get; set; }

		public int? KodikosTaldevel { get; set; }

		public string AAEmfanisis { get; set; }
		public string Syntomografia { get; set; }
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
