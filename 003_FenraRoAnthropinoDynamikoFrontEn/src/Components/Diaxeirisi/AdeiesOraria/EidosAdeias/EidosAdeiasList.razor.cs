/*
 * A Blazor page, open only to authorized users, lists leave types (EidosAdeiasDto) through the
 * shared BaseList grid logic. On initialization it sets a starting filter for active entries and
 * loads two enum pair lists in parallel. LoadSubset fills Subset from the HTTP service using the
 * base class's SubsetRequest. Deleting takes two steps: a row sets IdToDelete, then
 * DeleteEidosAdeias removes that entry, resets the pairs cache and reloads the grid.
 */
#pragma warning disable CS1998

using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.AdeiesOraria.EidosAdeias;

[Authorize]
[Route("/Diaxeirisi/EidosAdeias")]
[Layout(typeof(FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public partial class EidosAdeiasList : BaseList<EidosAdeiasDto>
{
    [Inject]
    public EidosAdeiasHttpService EidosAdeiasHttpService { get; set; } = null!;
    [Inject]
    private IProsopikoAppStateService _appStateService { get; set; } = null!;

    [Inject]
    private PairsProsopikoHttpService _pairsHttpsService { get; set; } = null!;

    /// <summary>
    /// Both lists stay null until _LoadLists assigns them during initialization.
    /// </summary>
    public List<Pair<int,string>> TypoiAdeias { get; set; } = null!;
    public List<Pair<int, string>> TypoiFiltrouEidousAdeias { get; set; } = null!;

    /// <summary>
    /// Set by a row's delete button, which only rows without KodikosTaldevel show. Null means no
    /// delete is pending.
    /// </summary>
    public int? IdToDelete { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The starting filter keeps only entries whose EinaiEnergo is "True".
        InitialFilters = new List<PropertyFilter> {
            new PropertyFilter(nameof(EidosAdeiasDto.EinaiEnergo), "True")
        };
        
        await _LoadLists();
    }

    private async Task _LoadLists()
    {
        // Both enum lookups run concurrently, and each callback sets its own property, so the
        // order they finish in does not matter.
        await Task.WhenAll(
            UIUtils.LoadList(lst => TypoiAdeias = lst, _pairsHttpsService.GetEnumPairs(nameof(TyposAdeias))),
            UIUtils.LoadList(lst => TypoiFiltrouEidousAdeias = lst, _pairsHttpsService.GetEnumPairs(nameof(TyposFiltrouEidousAdeias)))
        );
    }

    public override async Task LoadSubset()
    {
        Subset = await EidosAdeiasHttpService.GetFullSubset(SubsetRequest);
    }

    private async Task DeleteEidosAdeias()
    {
        if (IdToDelete != null)
        {
            await EidosAdeiasHttpService.Delete(IdToDelete.Value);
            // Cleared once the delete call returns, so a second call does nothing until another
            // row is chosen.
            IdToDelete = null;
            // Resets the pairs service's leave-type cache, because the deletion has changed that
            // data.
            _pairsHttpsService.ClearCachedEidiAdeias();
            ReloadGridData();
        }
    }
}
