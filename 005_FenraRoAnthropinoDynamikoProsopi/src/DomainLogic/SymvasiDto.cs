/*
 * Holds one int-keyed record linking ErgazomenosId, ErgodotisId and EidosSymvasisId. It also
 * carries copies of several EidosSymvasis fields under prefixed names, the end fields and an
 * optional SymvasiErgani. SymvasiMeStoicheiaDto and SymvasiMeStoicheiaReport extend it with their
 * StoicheiaSymvasis collections.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.Symvasi)]
public class SymvasiDto : EntityDto<int>
{
  public int ErgazomenosId { get; set; }

  public int ErgodotisId { get; set; }

  public int EidosSymvasisId { get; set; }

  public int? SymvasiErganiId { get; set; }

  public string EidosSymvasisPerigrafi { get; set; }

  public int EidosSymvasisImeresErgasias { get; set; }

  public SchesiErgasias EidosSymvasisSchesiErgasias { get; set; }

  public int? EidosSymvasisStatheroKlimakioId { get; set; }

  public int? EidosSymvasisDefaultEidosMisthodosiasId { get; set; }

  public bool EidosSymvasisAforaKladologio2023 { get; set; }
  public EidosApascholisis EidosApascholisis { get; set; }
  public EidosErgazomenou EidosErgazomenou { get; set; }

  public TroposLiksisSymvasis? TroposLiksisSymvasis { get; set; }
  /// <summary>
  /// SymvasiMeStoicheiaReport.IsEnergi treats a null Eos as no end.
  /// SymvasiMeStoicheioDto.DatesDescription then leaves out the end date.
  /// </summary>
  public DateTime? Eos { get; set; }

  public bool ProsmetrateStisProipiresies { get; set; }

  public bool ExereiteYpologismoProsopikou { get; set; }

  public SymvasiErganiDto SymvasiErgani { get; set; }

  /// <summary>
  /// Starts as an empty list, so items can be added without a null check unless it is later set to
  /// null.
  /// </summary>
  public IList<SymvasiEtiketaDto> Etiketes { get; set; } = new List<SymvasiEtiketaDto>();
}
