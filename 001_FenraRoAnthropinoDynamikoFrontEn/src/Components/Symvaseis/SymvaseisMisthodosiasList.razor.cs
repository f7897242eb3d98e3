/*
 * Shows contracts held by a shared state service and drives an edit modal for one of them: on each
 * change event it may clear the edited contract, then reloads the list and re-renders.
 */
using System;
using System.Linq;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

#nullable enable
namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis;

[Layout(typeof(LayoutChooser))]
public partial class SymvaseisMisthodosiasList : ComponentBase, IDisposable
{
    [Parameter]
    public string? HeaderTitle { get; set; } = default!;

    [Parameter]
    public MisthodosiaSymvaseisStateService SymvaseisStateService { get; set; } = default!;

    protected override void OnInitialized()
    {
        // The matching unsubscribe in Dispose keeps the service from calling a discarded
        // component.
        SymvaseisStateService.OnSymvaseisChange += OnSymvaseisChanged;
    }

    private void OpenEditModal(Tuple<int, int> Ids)
    {
        // Only Item1 is matched against contract Ids, and an unmatched Id leaves EditSymvasi null.
        SymvaseisStateService.EditSymvasi = SymvaseisStateService.Symvaseis.FirstOrDefault(s => s.Id == Ids.Item1);
    }

    private void onEditSymvasiModalClosed()
    {
        SymvaseisStateService.EditSymvasi = null;
        StateHasChanged();
    }

    public async void OnSymvaseisChanged(object? sender, bool shouldCloseSymvasiModal)
    {
        if (shouldCloseSymvasiModal)
        {
            onEditSymvasiModalClosed();
        }

        // The reload is awaited before StateHasChanged, so the render shows the refreshed list.
        await SymvaseisStateService.GetSymvaseis();
        StateHasChanged();
    }

    public void Dispose() => SymvaseisStateService.OnSymvaseisChange -= OnSymvaseisChanged;
}
