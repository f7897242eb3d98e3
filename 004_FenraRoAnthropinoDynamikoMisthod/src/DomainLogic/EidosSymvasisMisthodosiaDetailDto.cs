/*
 * Detail shape tagged with the EidosSymvasis entity type; it adds nothing to
 * EidosSymvasisMisthodosiaBaseDto.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("EidosSymvasis")]
public class EidosSymvasisMisthodosiaDetailDto : EidosSymvasisMisthodosiaBaseDto
{
}
