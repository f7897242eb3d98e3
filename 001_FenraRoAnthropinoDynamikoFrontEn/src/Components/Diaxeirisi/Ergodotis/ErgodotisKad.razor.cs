/*
 * Shows a grid of activity-code records for one employer, taken from the ErgodotisId parameter.
 * OnInitialized narrows the list with a filter on that id, and OnInitializedAsync loads the code
 * pairs in IkaKadList. LoadSubset fetches each page through the HTTP service. Deleting takes two
 * steps: DeleteHandler only remembers the row id in IdToDelete, and DeleteIkaKadErgodoti later
 * deletes it and reloads.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Ergodotis
{
    [Layout(typeof(LayoutChooser))]
    public partial class ErgodotisKad : BaseList<IkaKadErgodotisDto>
    {
        [Parameter] public int ErgodotisId { get; set; }
        [Inject] public ErgodotisKadHttpService ErgodotisKadHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        public List<Pair<int, string>> IkaKadList { get; set; }
        public int? IdToDelete { get; set; }


        protected override void OnInitialized()
        {
            // A zero or negative id adds no filter, so the list is not narrowed to one employer.
            if (ErgodotisId > 0)
            {
                InitialFilters.Add(new PropertyFilter("ErgodotisId", ErgodotisId.ToString()));
            }
        }

        protected override async Task OnInitializedAsync()
        {
            IkaKadList = await PairsHttpService.GetIkaKadDrastiriotitasEtairiasAsync();
        }

        public override async Task LoadSubset()
        {
            Subset = await ErgodotisKadHttpService.GetSubset<IkaKadErgodotisDto>(SubsetRequest, nameof(ErgodotisKadHttpService.GetListSubset));
            StateHasChanged();
        }

        public async Task DeleteIkaKadErgodoti()
        {
            // When DeleteHandler has set no id, nothing is deleted, but the id is still cleared
            // and the grid reloaded.
            if (IdToDelete != null)
            {
                await ErgodotisKadHttpService.Delete(IdToDelete.Value);
            }
            IdToDelete = null;
            ReloadGridData();
        }

        public async Task CreateHandler(GridCommandEventArgs args)
        {
            var entity = ((IkaKadErgodotisDto)args.Item);
            // Ties the new row to this component's employer, replacing any ErgodotisId the grid
            // row carried.
            entity.ErgodotisId = ErgodotisId;
            await ErgodotisKadHttpService.Create(entity);
            await LoadSubset();
        }

        public void DeleteHandler(GridCommandEventArgs args)
        {
            var entity = (IkaKadErgodotisDto)args.Item;
            // Deletes nothing yet; DeleteIkaKadErgodoti reads this id.
            IdToDelete = entity.Id;
        }
    }
}
