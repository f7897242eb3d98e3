/*
 * Page that lists EtiketaDto rows in a BaseList grid, loading each subset from the "GetListSubset"
 * endpoint of the etiketa HTTP service. Two nullable ids track the row being edited and the row
 * awaiting deletion. Closing the edit modal or deleting a row clears the matching id and reloads
 * the grid, and a deletion also clears the cached etiketes held by the pairs service.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

[Route("/Diaxeirisi/Etiketes")]
[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class EtiketaList : BaseList<EtiketaDto> {
    [Inject] public EtiketaHttpService EtiketaHttpService { get; set; } = null!;
    [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; } = null!;

    public int? EditModelId { get; set; }
    public int? IdToDelete { get; set; }

    public override async Task LoadSubset() {
        Subset = await EtiketaHttpService.GetSubset<EtiketaDto>(SubsetRequest, "GetListSubset");
    }

    public void OnEditModalClose() {
        EditModelId = null;
        ReloadGridData();
    }

    public async Task DeleteRow() {
        // With no pending id the delete call is skipped, yet the cache is still cleared and the
        // grid still reloads.
        if (IdToDelete != null) {
            await EtiketaHttpService.Delete(IdToDelete.Value);
        }

        IdToDelete = null;
        // Runs only after the awaited delete has returned.
        PairsHttpService.ClearCachedEtiketes();
        ReloadGridData();
    }
}
