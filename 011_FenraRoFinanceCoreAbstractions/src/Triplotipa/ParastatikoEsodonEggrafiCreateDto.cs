/*
 * Adds no members, so it has the same shape as TriplotipoEggrafiBaseDto under its own type name.
 */
namespace FenraRo.Finance.Core.Abstractions.Triplotipa
{
	public class ParastatikoEsodonEggrafiCreateDto : TriplotipoEggrafiBaseDto
	{
	}
}
