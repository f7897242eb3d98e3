/*
 * Extends DedoulevmenoListDto with related detail objects, the leave request and the punch list.
 * EnergaDiastimataAdeias keeps the request's intervals that IsxyeiToDiastimaStis accepts for
 * ImerominiaEnarxisErgasias, and HasAdeia reports whether any remain.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.Dedoulevmeno)]
public class DedoulevmenoDetailDto : DedoulevmenoListDto
{
  public OrarioErgazomenouMeOrarioDetailDto OrarioErgazomenou { get; set; }
  public IEnumerable<ThesiErgazomenouDto> Topothetiseis { get; set; }
  public ErgazomenosVardiaDto VardiaErgazomenou { get; set; }
  public AitisiAdeiasListDto AitisiAdeias { get; set; }

  /// <summary>
  /// Null when AitisiAdeias is null, so HasAdeia falls back to false. A new list is built on every
  /// read.
  /// </summary>
  public List<AitisiAdeiasDiastimaDto> EnergaDiastimataAdeias =>
    AitisiAdeias?.DiastimataAdeias.Where(d =>
        d.IsxyeiToDiastimaStis(ImerominiaEnarxisErgasias))
      .ToList();

  public bool HasAdeia => EnergaDiastimataAdeias?.Any() ?? false;
  public string LastUpdatedUserFullName { get; set; }
  public List<TermatikoEggrafiListDto> Chtypimata { get; set; }
}
