/*
 * Same fields as EidosSymvasisBaseDto, registered under the same entity type name.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.EidosSymvasis)]
public class EidosSymvasisListDto : EidosSymvasisBaseDto
{
}
