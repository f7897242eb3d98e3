/*
 * An int-keyed record holding only a Perigrafi string.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.YgeionomikiEpitropi)]
public class YgeionomikiEpitropiDto : EntityDto<int>
{
  public string Perigrafi { get; set; }
}
