/*
 * A flat pair of KartaOrometrisis and TermatikoOrometrisis ids with their display strings, and no
 * EntityDto base. TermatikoOrometrisisDto.Kartes holds these.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.TermatikoKarta)]
public class TermatikoKartaDto
{
  public int KartaOrometrisisId { get; set; }
  public int TermatikoOrometrisisId { get; set; }
  public string KartaOrometrisisArithmosKartas { get; set; }
  public string TermatikoOrometrisisPerigrafi { get; set; }
  public string TermatikoOrometrisisCodeSistimatos { get; set; }
}
