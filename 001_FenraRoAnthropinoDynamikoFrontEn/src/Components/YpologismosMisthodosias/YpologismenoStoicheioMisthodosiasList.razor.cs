/*
 * Blazor component that lists calculated payroll items of type T and passes a row the user picks
 * back to its parent. It takes the rows and display flags as parameters and reads an edit
 * permission from the injected state service. The two edit methods set opposite flags on the row
 * before raising the edit callback, so the parent can tell which edit was asked for.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.SignalR.Client;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Layout(typeof(LayoutChooser))]
public partial class YpologismenoStoicheioMisthodosiasList<T> : ComponentBase where T : YpologismenoStoicheioMisthodosiasExtendedDto
{
    [Parameter]
    public bool IsAsthenia { get; set; }

    [Parameter]
    public bool IsAnadromikoView { get; set; }

    [Parameter]
    public bool IsMyMisthodosiaView { get; set; }

    [Parameter]
    public bool IsPliromiAnadromikonView { get; set; }
    
    [Parameter]
    public bool IsOromisthio { get; set; }
    [Parameter]
    public bool IsImeromisthio { get; set; }

    [Parameter]
    public bool IsYpologismosEditable { get; set; }

    /// <summary>
    /// The rows to show; nothing here checks them for null.
    /// </summary>
    [Parameter]
    public List<T> Model { get; set; }

    [Parameter]
    public EventCallback<T> OnSelectedYpologismenoStoicheioMisthodosiasChanged { get; set; }

    [Parameter]
    public EventCallback<T> OnEditYpologismenoStoicheioMisthodosiasChanged { get; set; }

    [Inject]
    private IMisthodosiaAppStateService _misthodosiaAppStateService { get; set; }

    /// <summary>
    /// Evaluated on every read, so it follows the current user held by the state service; a null
    /// User throws here.
    /// </summary>
    public bool CanUserChangePosaToAllStoicheia => _misthodosiaAppStateService.User.EpitrepetaiNaAllakseiPosoStoicheionMisthodosias;

    public async Task OpenEidikiFormaModal(T ypologismenoStoicheioMisthodosias)
    {
        await OnSelectedYpologismenoStoicheioMisthodosiasChanged.InvokeAsync(ypologismenoStoicheioMisthodosias);
        // Re-renders this component after the parent's handler has finished.
        StateHasChanged();
    }
    public async Task OpenEditImeresEnergoModal(T ypologismenoStoicheioMisthodosias)
    {
        // Exactly one of the two flags is true after this step, which marks the edit as one of
        // days worked rather than amount.
        ypologismenoStoicheioMisthodosias.ImerersEnergoTropoiimenesApoXristi = true;
        ypologismenoStoicheioMisthodosias.PosoTropoiimenoApoXristi = false;
        await OnEditYpologismenoStoicheioMisthodosiasChanged.InvokeAsync(ypologismenoStoicheioMisthodosias);
        StateHasChanged();
    }
    public async Task OpenEditPosoModal(T ypologismenoStoicheioMisthodosias)
    {
        // Mirror of the days-worked edit: only the amount flag stays set, so the parent opens the
        // amount editor.
        ypologismenoStoicheioMisthodosias.ImerersEnergoTropoiimenesApoXristi = false;
        ypologismenoStoicheioMisthodosias.PosoTropoiimenoApoXristi = true;
        await OnEditYpologismenoStoicheioMisthodosiasChanged.InvokeAsync(ypologismenoStoicheioMisthodosias);
        StateHasChanged();
    }
}
