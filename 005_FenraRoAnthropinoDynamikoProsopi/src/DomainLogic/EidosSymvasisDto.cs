/*
 * Adds nothing to EidosSymvasisBaseDto; it only carries the same entity-type attribute.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.EidosSymvasis)]
public class EidosSymvasisDto : EidosSymvasisBaseDto
{
}
