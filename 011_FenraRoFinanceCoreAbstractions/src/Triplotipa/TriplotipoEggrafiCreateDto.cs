/*
 * Adds four nullable decimals for creation, where null means the value was not supplied rather
 * than zero.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
	public class TriplotipoEggrafiCreateDto : TriplotipoEggrafiBaseDto
	{
		public decimal? EkptosiPoso { get; set; }
		public decimal? Axia { get; set; }
		public decimal? AxiaProEktposis { get; set; }
		public decimal? PosoFPA { get; set; }
	}
}
