/*
 * Adds no members; everything it carries comes from EntityDto<int>.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class AutodioikisiDto : EntityDto<int>
{
}
