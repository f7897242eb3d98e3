/*
 * Page component that fetches a subset of records through the injected HTTP service using the
 * inherited SubsetRequest, and deletes the record whose id is held in IdToDelete before reloading
 * the grid.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.DynamikesProvoles;

[Layout(typeof(MainLayout))]
public partial class DynamikesProvolesList : BaseList<DinamikiProvoliListDto>
{
    [Inject] public DinamikesProvolesHttpService DinamikesProvolesHttpService { get; set; }
    public Subset<DinamikiProvoliListDto> Model { get; set; }

    /// <summary>
    /// Null means no deletion is pending; the delete method then skips the service call but still
    /// reloads.
    /// </summary>
    public int? IdToDelete { get; set; }

    protected override async Task OnInitializedAsync()
    {
        await LoadSubset();
    }

    public override async Task LoadSubset()
    {
        Subset = await DinamikesProvolesHttpService.GetSubset(SubsetRequest);
    }

    public async Task DeleteDinamikiProvoli()
    {
        if (IdToDelete.HasValue)
        {
            await DinamikesProvolesHttpService.Delete(IdToDelete.Value);
        }
        // Cleared afterwards so a repeated delete call cannot resend the same id.
        IdToDelete = default;
        ReloadGridData();
    }
}
