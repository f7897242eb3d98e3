/*
 * Carries update values for one Anadromiko with a nullable ErgazomenosId. It covers modes, counts,
 * percentages and amounts for positive and negative Apodochon and Kratiseon.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class DoseisAnadromikouUpdateRequest
    {
		public int AnadromikoId { get; set; }
		public int? ErgazomenosId { get; set; }
		/// <summary>
		/// The four percentages default to 100, while amounts, counts and modes default to null. An
		/// unset percentage therefore looks the same as an explicit 100.
		/// </summary>
		public decimal? PosostoDosisThetikonApodochon { get; set; } = 100;
		public decimal? PosostoDosisArnitikonApodochon { get; set; } = 100;
		public decimal? PosoDosisThetikonKratiseon { get; set; }
		public decimal? PosostoDosisThetikonKratiseon { get; set; } = 100;
		public decimal? PosostoDosisArnitikonKratiseon { get; set; } = 100;
		public MisthodosiaApp.DataModel.TroposYpologismouPosostouDosisAnadromikon? TroposYpologismouPosostouDosisApodochon { get; set; }
		public int? ArithmosDoseonThetikonApodochon { get; set; }
		public int? ArithmosDoseonArnitikonApodochon { get; set; }
		public decimal? PosoDosisThetikonApodochon { get; set; }
		public decimal? PosoDosisArnitikonApodochon { get; set; }
		public MisthodosiaApp.DataModel.TroposYpologismouPosostouDosisAnadromikon? TroposYpologismouPosostouDosisKratiseon { get; set; }
		public int? ArithmosDoseonThetikonKratiseon { get; set; }
		public int? ArithmosDoseonArnitikonKratiseon{ get; set; }
		public decimal? PosoDosisArnitikonKratiseon { get; set; }
	}
}
