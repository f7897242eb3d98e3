/*
 * Carries one int-keyed entity's Perigrafi text and its EidosProypiresias value between layers.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.AitiologiaProypiresias)]
public class AitiologiaProypiresiasDto : EntityDto<int>
{
  public string Perigrafi { get; set; }
  public EidosProypiresias EidosProypiresias { get; set; }
}
