/*
 * Shows a paged, sorted and filtered list of payroll template records for one Dayk employee, built
 * on BaseList. OnInitialized seeds the sort and a filter on DaykErgazomenosId, and LoadSubset
 * fetches the rows through DaykHttpService. Delete, save and automatic creation each finish by
 * calling RefreshThroughState, so the grid reloads after every change.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public partial class DaykErgazomenosProtypaMisthodosiasList : BaseList<DaykErgazomenosProtypoMisthodosiasDto>
    {
        [Parameter] public int ErgazomenosId { get; set; }
        [Parameter] public int DaykErgazomenosId { get; set; }

        [Inject] private DaykHttpService DaykHttpService { get; set; }

        private int? EditId { get; set; }

        private int? IdToDelete { get; set; }
        private int? SelectedProtypoMisthodosiasId { get; set; } = null;

        protected override void OnInitialized()
        {
            InitialSorts.Add(new PropertySort(nameof(DaykErgazomenosProtypoMisthodosiasDto.ImerominiaApo), true));
            // The filter is added once, at initialization, so the list only returns rows for the
            // DaykErgazomenosId value present then, passed as a string.
            InitialFilters.Add(new PropertyFilter(nameof(DaykErgazomenosProtypoMisthodosiasDto.DaykErgazomenosId), DaykErgazomenosId.ToString()));
        }

        async Task DeleteRow()
        {
            // RefreshThroughState runs even when no id was pending, and IdToDelete is cleared in
            // either case.
            if (IdToDelete != null) await DaykHttpService.DeleteDaykErgazomenosProtypoMisthodosiasAsync((int)IdToDelete);
            IdToDelete = null;
            await RefreshThroughState();
        }

        async Task OnDaykErgazomenosProtypoMisthodosiasSave()
        {
            await RefreshThroughState();
            // EditId is cleared only after the reload completes.
            EditId = null;
        }
        async Task OnAutomatiDimiourgiaEidiSymvasisStoicheiaMisthodosiasClicked()
        {
            // The generation is requested for the whole DaykErgazomenosId, then the list reloads
            // so the new rows appear.
            await DaykHttpService.AutomatiDimiourgiaEidiSymvasisStoicheiaMisthodosiasAsync(DaykErgazomenosId);
            await RefreshThroughState();
        }

        public override async Task LoadSubset()
        {
            // Subset is replaced with whatever the service returns for the current SubsetRequest.
            Subset = await DaykHttpService.GetSubsetDaykErgazomenosProtypaMisthodosias(SubsetRequest);
        }
    }
}
