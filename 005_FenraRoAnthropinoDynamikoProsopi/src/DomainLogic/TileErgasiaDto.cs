/*
 * Ties one ErgazomenosId to an Apo start and an optional Eos end, with comments and a display
 * description.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.TileErgasia)]
public class TileErgasiaDto : EntityDto<int>
{
  public DateTime Apo { get; set; }
  public DateTime? Eos { get; set; }
  public string Sxolia { get; set; }
  public int ErgazomenosId { get; set; }
  public string ErgazomenosPerigrafi { get; set; }
}
