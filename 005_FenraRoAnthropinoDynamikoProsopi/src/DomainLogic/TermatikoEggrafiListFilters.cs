using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

/// <summary>
/// The filters the punches list sends by name: the attendance mode and the time range.
/// </summary>
public class TermatikoEggrafiListFilters
{
  public ParousiesMode ParousiesMode { get; set; }
  public DateTime? Apo { get; set; }
  public DateTime? Eos { get; set; }
}
