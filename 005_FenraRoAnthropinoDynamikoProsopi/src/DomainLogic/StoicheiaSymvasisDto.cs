/*
 * Holds a dated set of values for one SymvasiId. Setting KatigoriaEkpaidefsis also stores its enum
 * description, which the read-only KatigoriaEkpaidefsisPerigrafi returns. The Perigrafi strings
 * beside each id are separate fields and are not derived from the ids.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.StoicheiaSymvasis)]
public class StoicheiaSymvasisDto : EntityDto<int>
{
  private KatigoriaEkpaidefsis? katigoriaEkpaidefsis;
  private string katigoriaEkpaidefsisPerigrafi;

  public int SymvasiId { get; set; }

  /// <summary>
  /// Defaults to the current local time, time of day included.
  /// </summary>
  public DateTime Apo { get; set; } = DateTime.Now;

  /// <summary>
  /// New instances start with PlinDodekaorisEikositetraosisLeitourgias unless it is overwritten.
  /// </summary>
  public TyposYperorias TyposYperorias { get; set; } =
    TyposYperorias.PlinDodekaorisEikositetraosisLeitourgias;

  public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis
  {
    get => katigoriaEkpaidefsis;
    // Both backing fields are written only here, so the description stays in step with the value.
    // It is refreshed on every set and becomes null when the value is null.
    set
    {
      katigoriaEkpaidefsis = value;
      katigoriaEkpaidefsisPerigrafi = value.HasValue
        ? value.Value.GetDescription()
        : null;
    }
  }

  public string KatigoriaEkpaidefsisPerigrafi => katigoriaEkpaidefsisPerigrafi;
  public bool Varea { get; set; }
  public bool Paratasi { get; set; }
  public int? KladosId { get; set; }
  public int? KladosKathikontonId { get; set; }
  public int? EidikotitaId { get; set; }
  public int? EidikotitaKathikontonId { get; set; }
  public int? ArchikosPinakasKlimakionId { get; set; }
  public int? PinakasVathmonId { get; set; }
  public string KladosPerigrafi { get; set; }
  public string KladosKathikontonPerigrafi { get; set; }
  public string EidikotitaPerigrafi { get; set; }
  public string EidikotitaKathikontonPerigrafi { get; set; }
  public string ArchikosPinakasKlimakionPerigrafi { get; set; }
  public string PinakasVathmonPerigrafi { get; set; }
}
