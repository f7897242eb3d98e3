/*
 * Extends TermatikoEggrafiDto with Ergazomenos display fields and the EidosEggrafisOras and
 * TermatikoOrometrisis descriptions.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.TermatikoEggrafi)]
public class TermatikoEggrafiListDto : TermatikoEggrafiDto
{
  public string EidosEggrafisOrasPerigrafi { get; set; }
  public string ErgazomenosKodikos { get; set; }
  public string ErgazomenosOnoma { get; set; }
  public string ErgazomenosEponimo { get; set; }
  public string ErgazomenosOnomaPatros { get; set; }
  public string ErgazomenosMonada { get; set; }
  public SchesiErgasias ErgazomenosSchesiErgasias { get; set; }

  /// <summary>
  /// Joins ErgazomenosEponimo and ErgazomenosOnoma in that order with one space. A null part
  /// becomes empty, which leaves the space at an edge.
  /// </summary>
  public string ErgazomenosFullName => $"{ErgazomenosEponimo} {ErgazomenosOnoma}";

  public string ErgazomenosAfm { get; set; }
  public string TermatikoOrometrisisPerigrafi { get; set; }
}
