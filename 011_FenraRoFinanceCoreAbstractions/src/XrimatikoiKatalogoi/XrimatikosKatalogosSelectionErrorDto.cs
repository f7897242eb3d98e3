/*
 * One error row with Afm, Eponimia and a text Description, all optional.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
	public class XrimatikosKatalogosSelectionErrorDto
	{
		public string? Afm { get; set; }
		public string? Eponimia { get; set; }
		public string? Description { get; set; }
	}
}
