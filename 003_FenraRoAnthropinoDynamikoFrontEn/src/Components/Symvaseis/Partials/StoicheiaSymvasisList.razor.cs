using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Symvaseis.Partials;

/// <summary>
/// The details (StoicheiaSymvasis) of the contract being edited, each deletable through the
/// state service's DeleteStoicheiaSymvasis. A detail is added to the contract, and given its branch
/// and specialty in the state service's window, then saved with the contract.
/// </summary>
public partial class StoicheiaSymvasisList<T> where T : SymvasiMeStoicheiaDto
{
    [Parameter] public SymvasiMeStoicheiaDto Model { get; set; }
    [Parameter] public SymvaseisStateService<T> SymvaseisStateService { get; set; }

    public int? IdToDelete { get; set; }

    private void OnAddClicked()
    {
        // A new detail takes an Id below those held (none saved yet), so the window finds it
        // among other new ones; the contract's save stores it under its own Id.
        var stoicheio = new StoicheiaSymvasisDto { Id = Math.Min(0, Model.StoicheiaSymvasis.Select(s => s.Id).DefaultIfEmpty().Min()) - 1, SymvasiId = Model.Id };
        Model.StoicheiaSymvasis.Add(stoicheio);
        OpenKladosEidikotita(stoicheio);
    }

    /// <summary>
    /// Opens the window on a new selection for the detail; closing it copies only what was picked.
    /// </summary>
    private void OpenKladosEidikotita(StoicheiaSymvasisDto stoicheio)
    {
        SymvaseisStateService.StoicheiaSymvasisDtoForEdit = new StoicheiaSymvasisDto { Id = stoicheio.Id, KatigoriaEkpaidefsis = stoicheio.KatigoriaEkpaidefsis };
        SymvaseisStateService.IsKladosEidikotitaModalOpen = true;
    }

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
