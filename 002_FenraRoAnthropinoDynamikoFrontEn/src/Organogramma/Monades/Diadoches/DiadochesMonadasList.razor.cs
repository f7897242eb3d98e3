/*
 * Lists succession records through the shared list base, which passes its current subset request
 * to the unit service. When MonadaId is given, the initial filters match that id on both the
 * successor and the predecessor side, and results are sorted by Id. Deletion works on IdToDelete,
 * which must be set before Delete runs; it reloads the grid and then clears the id.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades.Diadoches
{
    [Authorize]
    [Layout(typeof(Shared.MainLayout))]
    public partial class DiadochesMonadasList : BaseList<DiadochiMonadasDto>
    {
        [Parameter]
        public int? MonadaId { get; set; }
        [Inject]
        public MonadaHttpService MonadaHttpService { get; set; }

        public int? IdToDelete { get; set; }
        protected override void OnInitialized()
        {
            InitialFilters = new();
            // Without MonadaId no filter is added, so the list starts unfiltered apart from the
            // sort.
            if(MonadaId != null)
            {
                InitialFilters.Add(new PropertyFilter("DiadochosId", MonadaId.Value.ToString()));
                InitialFilters.Add(new PropertyFilter("ProkatochosId", MonadaId.Value.ToString()));
            }
            InitialSorts = new List<PropertySort>
                {
                    new("Id")
                };
        }


        /// <summary>
        /// Replaces Subset with the service result for whatever SubsetRequest the base list
        /// currently holds.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await MonadaHttpService.GetSubsetDiadochiMonadas(SubsetRequest);
          
        }

        private async Task Delete()
        {
            // IdToDelete.Value throws when IdToDelete is null, so this step needs an id chosen
            // first.
            await MonadaHttpService.DeleteDiadochiMonadas(IdToDelete.Value);
            ReloadGridData();
            // The id is cleared after the reload, so the next delete needs a fresh selection.
            IdToDelete = null;
        }


    }
}
