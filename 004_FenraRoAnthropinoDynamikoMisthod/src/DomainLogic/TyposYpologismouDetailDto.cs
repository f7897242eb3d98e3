/*
 * Adds nothing to TyposYpologismouListDto, so the detail shape and the list shape carry exactly
 * the same fields.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class TyposYpologismouDetailDto: TyposYpologismouListDto
	{
	}
}
