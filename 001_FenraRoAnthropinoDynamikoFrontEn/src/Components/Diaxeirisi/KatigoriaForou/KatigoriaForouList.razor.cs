/*
 * Lists ForosKatigoriaDto rows through BaseList, fetching each subset from
 * KatigoriaForouHttpService and deleting a row in two steps: IdToDelete is set first, then
 * DeleteForosKatigoria removes that row and reloads the grid.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.KatigoriaForou
{
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/KatigoriaForou")]
    public partial class KatigoriaForouList : BaseList<ForosKatigoriaDto>
    {
        [Inject] public KatigoriaForouHttpService KatigoriaForouHttpService { get; set; }

        /// <summary>
        /// Null means no deletion is pending.
        /// </summary>
        public int? IdToDelete { get; set; }

        public override async Task LoadSubset()
        {
            Subset = await KatigoriaForouHttpService.GetSubset<ForosKatigoriaDto>(SubsetRequest, "GetListSubset");
            StateHasChanged();
        }

        public async Task DeleteForosKatigoria()
        {
            if (IdToDelete != null)
            {
                await KatigoriaForouHttpService.Delete(IdToDelete.Value);
            }

            // Cleared even when nothing was deleted, so a repeated call cannot delete the same id
            // twice.
            IdToDelete = null;

            ReloadGridData();
        }
    }
}
