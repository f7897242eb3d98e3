/*
 * Backs a routed, login-only list page of leave-request approval settings. On start it adds an
 * initial filter for active rows and loads two lookup lists: the approval modes, built from enum
 * descriptions, and the positions, fetched over HTTP. The base list calls LoadSubset to fetch the
 * current page of rows. Deleting is a two-step flow: IdToDelete is set first, then Delete sends
 * the request and reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.AdeiesOraria.AitisiAdeiasEgkrisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi")]
public partial class AitisiAdeiasEgkrisiRithmiseisList : BaseList<AitisiAdeiasEgkrisiRithmisiListDto>
{
    [Inject] private AitisiAdeiasEgkrisiRithmisiHttpService AitisiAdeiasEgkrisiRithmisiHttpService { get; set; } = default!;
    [Inject] private FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.PairsHttpService OrganogrammaPairsHttpService { get; set; } = default!;

    [Inject] private IProsopikoAppStateService _appStateService { get; set; } = default!;

    public List<Pair<TroposEgkriseonAitiseonAdeion, string>>? TropoiEgkriseonAitiseonAdeion { get; set; }
    
    /// <summary>
    /// Falls back to false when the options object or any nested level is null.
    /// </summary>
    public bool IsAforaAnarrotikesEnabled => _appStateService.ProsopikoFrontEndOptions?.AdeiesOptions?.EgkrisiAnarrotikonNaLeitourgounMeTisRythmiseisEgkriseon ?? false;

    public List<Pair<int, string>>? Theseis { get; set; }
    /// <summary>
    /// Holds the row chosen for deletion until Delete runs; null means nothing is pending.
    /// </summary>
    public int? IdToDelete { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // The filter value is passed as text, so true becomes "True".
        InitialFilters.Add(new PropertyFilter(nameof(AitisiAdeiasEgkrisiRithmisiListDto.Energo), true.ToString()));
        TropoiEgkriseonAitiseonAdeion = EnumHelper.GetDescriptionsListEnum<TroposEgkriseonAitiseonAdeion>();
        // Theseis stays null until this call returns.
        Theseis = await OrganogrammaPairsHttpService.GetTheseis();
    }

    public override async Task LoadSubset()
    {
        // Replaces Subset with the rows that match the current SubsetRequest.
        Subset = await this.AitisiAdeiasEgkrisiRithmisiHttpService.GetListSubset(this.SubsetRequest);
    }

    private async Task Delete()
    {
        if (IdToDelete is { } itemToDelete)
        {
            await this.AitisiAdeiasEgkrisiRithmisiHttpService.Delete(itemToDelete);
            // Cleared before the reload, so a second Delete call does nothing until a new id is
            // set.
            IdToDelete = null;
            ReloadGridData();
        }
    }
}
