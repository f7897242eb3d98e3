/*
 * Links an ArithmosKartas value and a TermatikaIds list to one ErgazomenosId over an Apo–Eos
 * range.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType(ProsopikoTypeNames.ErgazomenosKartaOrometrisis)]
public class ErgazomenosKartaOrometrisisDto : EntityDto<int>
{
  public string ArithmosKartas { get; set; }
  /// <summary>
  /// Defaults to the local time at construction, not to midnight.
  /// </summary>
  public DateTime Apo { get; set; } = DateTime.Now;
  public DateTime? Eos { get; set; }
  public int ErgazomenosId { get; set; }

  public List<int> TermatikaIds { get; set; }
}
