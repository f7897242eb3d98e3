using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials;

/// <summary>
/// The details (StoicheiaSymvasis) of the contract being edited, each deletable through the
/// state service's DeleteStoicheiaSymvasis.
/// </summary>
public partial class StoicheiaSymvasisList<T> where T : SymvasiMeStoicheiaDto
{
    [Parameter] public SymvasiMeStoicheiaDto Model { get; set; }
    [Parameter] public SymvaseisStateService<T> SymvaseisStateService { get; set; }

    public int? IdToDelete { get; set; }

    private async Task DeleteStoicheio()
    {
        if (IdToDelete.HasValue)
        {
            await SymvaseisStateService.DeleteStoicheiaSymvasis(IdToDelete.Value);
            Model.StoicheiaSymvasis = Model.StoicheiaSymvasis.Where(s => s.Id != IdToDelete.Value).ToList();
        }
        IdToDelete = null;
    }
}
