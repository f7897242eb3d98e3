/*
 * One int-keyed record with descriptive and location strings, a flag, and its TermatikoKartaDto
 * links in Kartes, which starts null.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.TermatikoOrometrisis)]
public class TermatikoOrometrisisDto : EntityDto<int>
{
  public string Perigrafi { get; set; }
  public string AllisVasisTermatikoId { get; set; }
  public string CodeSistimatos { get; set; }

  public bool IsAntlisiChtypimatonEnabled { get; set; }
  public string Location { get; set; }
  public List<TermatikoKartaDto> Kartes { get; set; }
}
