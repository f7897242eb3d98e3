/*
 * One int-keyed record implementing ITermatikoEggrafi, with ArithmosKartas, Ora, an optional
 * EidosEggrafisOras and several related ids.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.TermatikoEggrafi)]
public class TermatikoEggrafiDto : EntityDto<int>, ITermatikoEggrafi
{
  public string ArithmosKartas { get; set; }
  public DateTime Ora { get; set; }

  /// <summary>
  /// Exposes the enum as its underlying int. Setting an int casts it back without checking that the
  /// value is a defined member, and null maps to null in both directions.
  /// </summary>
  public int? SelectedEidosEggrafisOras
  {
    get => EidosEggrafisOras.HasValue ? (int)EidosEggrafisOras : null;
    set => EidosEggrafisOras = value is null ? null : (EidosEggrafisOras)value;
  }

  public EidosEggrafisOras? EidosEggrafisOras { get; set; }
  public int? ErgazomenosId { get; set; }
  public int? KartaId { get; set; }
  public int? UserId { get; set; }
  public int TermatikoOrometrisisId { get; set; }
  public int AllisVasisId { get; set; }
  public bool ChtypimaSeLathosTermatiko { get; set; }
}
