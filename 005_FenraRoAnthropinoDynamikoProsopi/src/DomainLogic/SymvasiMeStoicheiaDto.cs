/*
 * Adds a StoicheiaSymvasisDto list to SymvasiDto; the list starts null.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class SymvasiMeStoicheiaDto : SymvasiDto
{
  public IList<StoicheiaSymvasisDto> StoicheiaSymvasis { get; set; }
}
