using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.AnathesiProtypouMisthodosias;

/// <summary>
/// The payroll items left out of a template assignment: lists them, adds more from the items
/// list and removes one (its id) or all (null); the page keeps the lists.
/// </summary>
public partial class EksairoumenaStoicheiaList
{
    [Parameter]
    public List<StoicheioMisthodosiasProtypoListDto> ExcludedStoicheia { get; set; }

    [Parameter]
    public List<int> StoicheiaToExcludeIds { get; set; }

    [Parameter]
    public EventCallback<List<StoicheioMisthodosiasProtypoListDto>> OnStoicheiaAdded { get; set; }

    [Parameter]
    public EventCallback<int?> OnStoicheiaDeleted { get; set; }

    public bool IsAddModalOpen { get; set; }

    private async Task OnAddSelected(List<StoicheioMisthodosiasProtypoListDto> selected)
    {
        IsAddModalOpen = false;
        await OnStoicheiaAdded.InvokeAsync(selected.Where(s => !StoicheiaToExcludeIds.Contains(s.Id)).ToList());
    }
}
