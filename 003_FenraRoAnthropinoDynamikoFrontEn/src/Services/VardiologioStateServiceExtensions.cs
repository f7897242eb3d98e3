using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

/// <summary>
/// Whether a shift cell can still take employees on its day.
/// </summary>
public enum KeliAvailabilityPerDay
{
    AVAILABLE,
    USEDUP
}

public static class VardiologioStateServiceExtensions
{
    /// <summary>
    /// A cell is used up on its day when every employee of the roster's list already works in it.
    /// </summary>
    public static KeliAvailabilityPerDay GetAvailabilityForKeliOnGivenDay(this VardiologioStateService state, KeliVardiasVm keli)
        => state.ErgazomenoiSubsetDictionary.Keys.All(id => keli.Dto.Ergazomenoi.Any(e => e.Id == id))
            ? KeliAvailabilityPerDay.USEDUP
            : KeliAvailabilityPerDay.AVAILABLE;
}
