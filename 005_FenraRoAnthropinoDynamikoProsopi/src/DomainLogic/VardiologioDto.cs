/*
 * Bundles a SubsetRequest with a per-date map of blocked ErgazomenosId sets, the KeliVardiasDto
 * cells and the unsaved entries with errors. All three collections start null.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class VardiologioDto
{
  public SubsetRequest SubsetRequest { get; set; }

  public Dictionary<DateTime, HashSet<int>> BlockedErgazomenosIds { get; set; } = null;

  public List<KeliVardiasDto> KeliVardiasDtos { get; set; } = null;

  public List<ErgazomenosMeImeraError> NotSavedErgazomenoiWithErrors { get; set; } = null;
}
