/*
 * Code-and-description entity DTO tagged with the IkaKadApd entity type name.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{

  [EntityType("IkaKadApd")]
  public class IkaKadApdDto : EntityDto<int>
  {
    public string Kodikos { get; set; }
    public string Perigrafi { get; set; }
  }
}
