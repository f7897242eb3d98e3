/*
 * Carries non-nullable apo and eos dates and an orarioId.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class VardiologioFilters
{
  public DateTime apo { get; set; }
  public DateTime eos { get; set; }

  public int orarioId { get; set; }
}
