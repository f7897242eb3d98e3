/*
 * Blazor list of DaneioListDto rows scoped to one ErgazomenosId: the initial filter narrows what
 * LoadSubset fetches, and deleting or closing the edit modal clears the tracked id and reloads the
 * grid.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Daneia;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Daneia
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public partial class DaneioList : BaseList<DaneioListDto>
    {
        [Parameter] public int ErgazomenosId { get; set; }
        [Inject] public DaneioHttpService DaneioHttpService { get; set; }
        public int? IdToDelete { get; set; }
        public int? EditModelId { get; set; }

        protected override void OnInitialized()
        {
            // The filter value is the id as text, so an unset parameter still filters on "0".
            InitialFilters.Add(new PropertyFilter(nameof(ErgazomenosId), ErgazomenosId.ToString()));
        }

        public override async Task LoadSubset()
        {
            Subset = await DaneioHttpService.GetSubset<DaneioListDto>(SubsetRequest, "GetListSubset");
        }

        public async Task DeleteDaneio()
        {
            if (IdToDelete != null)
            {
                await DaneioHttpService.Delete(IdToDelete.Value);
            }

            // The grid reloads even when IdToDelete was null; clearing the id afterwards makes a
            // repeat call skip the delete.
            ReloadGridData();
            IdToDelete = null;
        }

        public void OnDaneioModalClose()
        {
            // The edit id is cleared on every close, whether the modal saved or not.
            EditModelId = null;
            ReloadGridData();
        }
    }
}
