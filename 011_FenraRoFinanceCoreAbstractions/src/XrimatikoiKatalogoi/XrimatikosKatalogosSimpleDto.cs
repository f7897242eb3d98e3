/*
 * Basic catalogue fields, inherited by XrimatikosKatalogosRequestSimpleDto; KaEsodonId is the only
 * non-nullable value member, so it reads 0 when unset.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosSimpleDto
	{
		public long KaEsodonId { get; set; }
		public int? YpalilosID { get; set; }
		public string PerigrafiKatalogou { get; set; }
		public string TelosTag { get; set; }
		public int? EfarmogiID { get; set; }
		public long? PerioxhID { get; set; }
		public int? EtosId { get; set; }
		public int? Etos { get; set; }
	}
}
