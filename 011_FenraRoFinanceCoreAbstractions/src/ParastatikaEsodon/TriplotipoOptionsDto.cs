/*
 * Option set of nullable values, so each can stay unset. Fpa is an int and holds whole numbers
 * only, unlike the decimal PosostoFpa on entries.
 */
namespace FenraRo.Finance.Core.Abstractions.ParastatikaEsodon
{
	public class TriplotipoOptionsDto
	{
		public int? SeiraId { get; set; }
		public int? EkdotisId { get; set; }
		public int? Fpa { get; set; }
		/// <summary>
		/// Άφορα Παραστατικού
		/// </summary>
		public int? AforaId { get; set; }
		public int? SeiraAkyrotikouId { get; set; }
		public bool? AllowNegativesOnApefthiasEispraxis { get; set; }
		public bool? AitiologiaIncludeAnagnoristikoKatalogon { get; set; }
	}
}
