/*
 * Report form of SymvasiDto, with description strings and StoicheiaSymvasisReport entries.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class SymvasiMeStoicheiaReport : SymvasiDto
{
  public string EidosSymvasisSchesiErgasiasPerigrafi { get; set; }
  public string EidosApascholisisPerigrafi { get; set; }
  public string EidosErgazomenouPerigrafi { get; set; }

  /// <summary>
  /// True when any entry's Apo is now or earlier and this record's own Eos is unset or not yet
  /// past. A null collection gives false. DateTime.Now is read separately for each comparison.
  /// </summary>
  public bool IsEnergi => StoicheiaSymvasis?.Any(ss => ss.Apo <= DateTime.Now && (!Eos.HasValue || Eos >= DateTime.Now)) ?? false;

  public ICollection<StoicheiaSymvasisReport> StoicheiaSymvasis { get; set; }
}
