/*
 * Option set whose eight members are nullable or strings, so any of them can stay unset: six int
 * ids, a nullable bool AutoCreateDeltioExagogis and a string series.
 */
namespace FenraRo.Finance.Core.Abstractions.ParastatikaEsodon
{
	public class ParastatikoEsodonOptionsDto
	{
		public int? EidosParastatikouID { get; set; }
		public int? SeiraID { get; set; }
		public int? SeiraAkyrotikouID { get; set; }
		public int? AitiologiaTriplotipouId { get; set; }
		public bool? AutoCreateDeltioExagogis { get; set; }
		public string SeiraDeltiouExagodis { get; set; }
		public int? TmimaDeltiou { get; set; }
		public int? EkdotisId { get; set; }
	}
}
