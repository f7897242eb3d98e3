/*
 * Base record for IDedoulevmeno, with audit fields from AuditedEntityDto<int>. DedoulevmenoListDto
 * and DedoulevmenoDetailDto derive from it and compute their derived values from these properties
 * on read.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.Dedoulevmeno)]
public class DedoulevmenoBaseDto : AuditedEntityDto<int>, IDedoulevmeno
{
  public DateTime ImerominiaEnarxisErgasias { get; set; }
  /// <summary>
  /// Eisodos and ProvlepomeniEisodos are nullable. DedoulevmenoListDto.LeptaArgoporias returns 0
  /// when either is null and compares only their time-of-day parts.
  /// </summary>
  public DateTime? Eisodos { get; set; }
  public DateTime? ProvlepomeniEisodos { get; set; }
  public DateTime? ProvlepomeniExodos { get; set; }
  public int LeptaProvlepomenisErgasias { get; set; }
  public KatastasiParousiasErgazomenou Katastasi { get; set; }
  public bool MiErgasimi { get; set; }
  public bool EinaiDiorthomeno { get; set; }
  /// <summary>
  /// DedoulevmenoListDto.Exodos adds this value as minutes to the counted entry time. The shortfall
  /// and excess getters apply the tolerance adjustment only while it is above zero.
  /// </summary>
  public int DedoulevmenaLepta { get; set; }
  public string Sxolio { get; set; }
  /// <summary>
  /// A non-null AitisiAdeiasId makes DedoulevmenoListDto.KatastasiDescription append a suffix,
  /// whatever the status.
  /// </summary>
  public int? AitisiAdeiasId { get; set; }
  public int ErgazomenosId { get; set; }
  public decimal OresRepo { get; set; }

  public int YperoriaSeLeptaApogevmatiniMexriTis22 { get; set; }
  public int YperoriaSeLeptaNykteriniErgasimonApo22Mexri6 { get; set; }

  public int YperoriaSeLeptaImerisiaKaiNykteriniEksairesimonApo6Mexri22 { get; set; }

  public int YperoriaSeLeptaImerisiaKaiNykteriniEksairesimonApo22Mexri6 { get; set; }

  public int YperoriaSeLeptaSymplirosiSeErgasimiNykterini { get; set; }

  public int YperoriaSeLeptaSymplirosiSeEksairesimiImerisiaKaiNykterini
  {
    get;
    set;
  }
}
